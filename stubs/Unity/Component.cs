// Stand-in for the Unity engine's Component, Transform, RectTransform, Behaviour and
// MonoBehaviour: Awake when a component comes alive, OnDestroy when it goes, coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject _gameObject;
        private bool _awake;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>();
        }

        internal void Attach(GameObject owner)
        {
            _gameObject = owner;
        }

        internal void Wake()
        {
            if (_awake)
                return;
            _awake = true;
            CallMessage(this, "Awake");
        }

        internal void Kill()
        {
            if (Destroyed)
                return;
            if (_awake)
                CallMessage(this, "OnDestroy");
            Destroyed = true;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
        }

        public Vector3 position
        {
            // World position here is just the sum of local positions up the parent chain, ignoring
            // the parents' rotation and scale, unlike Unity, which applies them.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            var world = position;
            if (_parent != null)
                _parent.Children.Remove(this);
            _parent = parent;
            if (parent != null)
                parent.Children.Add(this);
            if (worldPositionStays)
                localPosition = parent == null ? world : world - parent.position;
        }

        public void SetAsLastSibling()
        {
            if (_parent == null)
                return;
            _parent.Children.Remove(this);
            _parent.Children.Add(this);
        }

        /// <summary>
        /// Finds a descendant by a path of child names separated by '/'.
        /// </summary>
        public Transform Find(string path)
        {
            var current = this;
            foreach (var part in path.Split('/'))
            {
                current = current.Children.Find(child => child.gameObject.name == part);
                if (current == null)
                    return null;
            }
            return current;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Here enabled is a plain field, so changing it calls no OnEnable or OnDisable, unlike
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal bool Done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            EngineLoop.Stop(routine);
        }
    }
}
