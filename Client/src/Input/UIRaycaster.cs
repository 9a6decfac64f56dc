using Utility;

namespace Input
{
    /// <summary>
    /// Whether the UI takes the player's touches; ForceBlock shuts them out.
    /// </summary>
    public class UIRaycaster : SingletonMonoBehaviour<UIRaycaster>
    {
        public bool ForceBlock;

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
