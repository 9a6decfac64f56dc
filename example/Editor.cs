using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// What Unity's editor does for a scene or prefab: objects are made inactive, their
    /// serialized fields set, and then they come alive.
    /// </summary>
    public static class Editor
    {
        public static T Make<T>(string name, Transform parent, params object[] fields) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            go.transform.SetParent(parent, false);
            var component = go.AddComponent<T>();
            Wire(component, fields);
            go.SetActive(true);
            return component;
        }

        public static T Wire<T>(T component, params object[] fields)
        {
            for (var i = 0; i < fields.Length; i += 2)
            {
                FieldInfo field = null;
                for (var type = component.GetType(); field == null && type != null; type = type.BaseType)
                    field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field == null)
                    throw new ArgumentException(component.GetType().Name + " has no field " + fields[i]);
                field.SetValue(component, fields[i + 1]);
            }
            return component;
        }

        public static GameObject Blank(string name, Transform parent = null)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        public static Text Text(string name, Transform parent)
        {
            return Make<Text>(name, parent);
        }

        public static Button Button(string name, Transform parent, string label = null)
        {
            var button = Make<UIButton>(name, parent);
            if (label != null)
                Text("Label", button.transform).text = label;
            return button;
        }

        /// <summary>
        /// A player's tap: it reaches a button only when the button is shown and enabled.
        /// </summary>
        public static bool Tap(Button button)
        {
            if (button == null || !button.gameObject.activeInHierarchy || !button.enabled)
                return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>
        /// Every text on screen, by the name of its object.
        /// </summary>
        public static string Screen()
        {
            return string.Join("\n", UnityEngine.Object.FindObjectsOfType<Text>()
                .Where(text => !string.IsNullOrEmpty(text.text))
                .Select(text => "  " + text.name + ": " + text.text));
        }
    }
}
