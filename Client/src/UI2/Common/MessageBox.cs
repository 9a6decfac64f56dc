/*
 * Shows a message with buttons: each read of Instance builds a new box, AddButton copies the
 * hidden template for each choice, and Open writes the text and shows the box. Every button, the
 * close button included, ends by destroying the box.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI2.Common
{
    /// <summary>
    /// A message with buttons; each button runs its action and closes the box.
    /// </summary>
    public class MessageBox : MonoBehaviour
    {
        [SerializeField] private Text _titleField;
        [SerializeField] private Text _messageField;
        [SerializeField] private UIButton _buttonTemplate;
        [SerializeField] private Button _closeButton;

        public static MessageBox Instance
        {
            get { return Instantiate(BundleManager.Load<GameObject>("ui2/common:MessageBox")).GetComponent<MessageBox>(); }
        }

        public Button CloseButton
        {
            get { return _closeButton; }
        }

        public string Message
        {
            get { return _messageField.text; }
        }

        private void Awake()
        {
            _buttonTemplate.gameObject.SetActive(false);
            // The close button destroys the box without running any action added through
            // AddButton.
            _closeButton.onClick.AddListener(Close);
        }

        public void AddButton(string text, UnityAction action, UIButton.ColorType colorType)
        {
            var button = Instantiate(_buttonTemplate, _buttonTemplate.transform.parent);
            button.GetComponentInChildren<Text>().text = text;
            button.onClick.AddListener(() =>
            {
                // A null action is allowed and gives a button that only closes the box; the action
                // runs first, so it can still read Message before Close destroys the box.
                action?.Invoke();
                Close();
            });
            button.gameObject.SetActive(true);
        }

        public void Open(string title, string message)
        {
            _titleField.text = title;
            _messageField.text = message;
            gameObject.SetActive(true);
        }

        public void Close()
        {
            Destroy(gameObject);
        }
    }
}
