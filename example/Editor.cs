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
            var component = Add<T>(go, fields);
            go.SetActive(true);
            return component;
        }

        public static T Add<T>(GameObject go, params object[] fields) where T : Component
        {
            return Wire(go.AddComponent<T>(), fields);
        }

        /// <summary>
        /// A prefab: built under an inactive root, then added to the assets at path.
        /// </summary>
        public static void Prefab(string path, Action<GameObject> build)
        {
            var root = new GameObject(path.Substring(path.IndexOf(':') + 1));
            root.SetActive(false);
            build(root);
            Resources.Add(path, root);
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
        /// Taps the newest button on screen whose label reads label.
        /// </summary>
        public static bool Tap(string label)
        {
            return Tap(UnityEngine.Object.FindObjectsOfType<Button>()
                .LastOrDefault(button => button.GetComponentInChildren<Text>()?.text == label));
        }

        /// <summary>
        /// Every text on screen, by the name of its object, then the labels of the buttons.
        /// </summary>
        public static string Screen()
        {
            var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(text => !string.IsNullOrEmpty(text.text)).ToList();
            var lines = texts.Where(text => text.name != "Label").Select(text => "  " + text.name + ": " + text.text).ToList();
            var buttons = texts.Where(text => text.name == "Label").Select(text => "[" + text.text + "]").ToList();
            if (buttons.Count > 0)
                lines.Add("  buttons: " + string.Join(" ", buttons));
            return string.Join("\n", lines);
        }
    }
}
