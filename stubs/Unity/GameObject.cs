// Stand-in for the Unity engine's GameObject and its component hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject(string name = "GameObject") : this(name, true)
        {
        }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            _activeSelf = active;
            All.Add(this);
            // Every object gets a RectTransform here, where Unity gives a new GameObject a plain
            // Transform.
            var rect = new RectTransform();
            rect.Attach(this);
            Components.Add(rect);
        }

        public Transform transform
        {
            get { return (Transform)Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal void SetActiveSelf(bool value)
        {
            _activeSelf = value;
        }

        /// <summary>
        /// Activating an object wakes the components below it that have not woken yet.
        /// </summary>
        public void SetActive(bool value)
        {
            _activeSelf = value;
            // Deactivating does nothing more here, where Unity calls OnDisable on the components
            // it turns off.
            if (value)
                WakeIfActive();
        }

        internal void WakeIfActive()
        {
            if (!activeInHierarchy)
                return;
            foreach (var component in Components.ToList())
                component.Wake();
            foreach (var child in transform.Children.ToList())
                child.gameObject.WakeIfActive();
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Inactive children are searched too, unlike Unity's default, which returns only
        /// components on active objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            foreach (var child in transform.Children)
            {
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)AttachComponent(typeof(T));
            if (activeInHierarchy)
                component.Wake();
            return component;
        }

        internal Component AttachComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            Components.Add(component);
            return component;
        }

        internal void MakeAsset()
        {
            _activeSelf = true;
            RemoveFromScene();
        }

        private void RemoveFromScene()
        {
            All.Remove(this);
            foreach (var child in transform.Children)
                child.gameObject.RemoveFromScene();
        }

        internal void SetParentless()
        {
            transform.SetParent(null, false);
        }

        internal void Kill()
        {
            foreach (var child in transform.Children.ToList())
                child.gameObject.Kill();
            foreach (var component in Components.ToList())
                component.Kill();
            All.Remove(this);
            Destroyed = true;
        }
    }
}
