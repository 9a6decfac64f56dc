// Stand-in for the Unity engine's UnityEngine.Object: Instantiate, Destroy, FindObjectOfType and
// the engine's "a destroyed object equals null".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        private string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        internal bool Destroyed { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            var aNull = ReferenceEquals(a, null) || a.Destroyed;
            var bNull = ReferenceEquals(b, null) || b.Destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null, true);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, true);
        }

        /// <summary>
        /// Clones the whole hierarchy of original. Serialized fields (public or [SerializeField])
        /// are copied, and those that point into the hierarchy point at the clone's own objects;
        /// other fields keep what the class's constructor gives them. Components of active
        /// objects then wake.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            }

            clone.name = source.name + "(Clone)";
            // worldPositionStays is ignored: the clone always keeps the source's local position
            // and scale under parent, where Unity, given true, keeps its world position instead.
            clone.transform.SetParent(parent, false);
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            clone.WakeIfActive();
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false);
            clone.SetActiveSelf(source.activeSelf);
            map[source] = clone;
            map[source.transform] = clone.transform;
            ((RectTransform)clone.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
            foreach (var component in source.Components.Where(c => !(c is Transform)))
                map[component] = clone.AttachComponent(component.GetType());
            foreach (var child in source.transform.Children)
            {
                var childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParent(clone.transform, false);
                childClone.transform.localPosition = child.localPosition;
                childClone.transform.localScale = child.localScale;
            }
            return clone;
        }

        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            for (var type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(field))
                        continue;
                    field.SetValue(target, Remap(field.GetValue(source), map));
                }
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            // UnityEvent fields are not copied, so the clone keeps its constructor's empty event;
            // Unity copies a UnityEvent's persistent calls, though not listeners added in code.
            if (field.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(field.FieldType) || typeof(Events.UnityEventBase).IsAssignableFrom(field.FieldType))
                return false;
            return field.IsPublic || field.IsDefined(typeof(SerializeField));
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            var reference = value as Object;
            if (reference != null)
                return map.TryGetValue(reference, out var mapped) ? mapped : reference;

            var list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            // Arrays and serializable non-Object classes come back as the same instance, so source
            // and clone share them; Unity copies such serialized values into the clone.
            return value;
        }

        /// <summary>
        /// Destroys a game object with its children, or one component; each destroyed component's
        /// OnDestroy runs.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;

            var go = obj as GameObject;
            if (go == null)
            {
                var component = (Component)obj;
                component.gameObject.Components.Remove(component);
                component.Kill();
                return;
            }

            // Destruction is immediate here: the object compares equal to null as soon as this
            // returns, where Unity destroys it after the current frame's update loop.
            go.transform.SetParent(null, false);
            go.Kill();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in GameObject.All.ToList())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (go is T)
                    return (T)(Object)go;
                var found = go.Components.OfType<T>().FirstOrDefault();
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void CallMessage(object target, string message)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(target, null);
                    return;
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
