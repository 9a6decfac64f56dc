// Stand-in for the Unity engine's UnityEngine.UI components.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        /// <summary>
        /// color is a Color32 here; Unity's Graphic.color is a Color with float components.
        /// </summary>
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public enum Type
        {
            Simple,
            Filled
        }

        public Sprite sprite;
        public Type type;
        public float fillAmount = 1f;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : MonoBehaviour
    {
        private string _text = string.Empty;

        public int characterLimit;

        /// <summary>
        /// What the player typed, cut to characterLimit where one is set.
        /// </summary>
        public string text
        {
            get { return _text; }
            set { _text = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value; }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
    }

    public class CanvasScaler : MonoBehaviour
    {
        public enum ScreenMatchMode
        {
            MatchWidthOrHeight,
            Expand,
            Shrink
        }

        public ScreenMatchMode screenMatchMode;
    }
}
