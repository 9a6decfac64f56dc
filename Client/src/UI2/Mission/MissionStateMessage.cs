using UnityEngine;
using UnityEngine.UI;
using Utility;

namespace UI2.Mission
{
    /// <summary>
    /// The arena's mission panel: a title and a message.
    /// </summary>
    public class MissionStateMessage : SingletonMonoBehaviour<MissionStateMessage>
    {
        [SerializeField] private Text _titleField;
        [SerializeField] private Text _messageField;

        public void OnSetMessage(string title, string message)
        {
            gameObject.SetActive(true);
            _titleField.text = title;
            _messageField.text = message;
        }
    }
}
