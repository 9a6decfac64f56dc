/*
 * Asks the player for a line of text: the caller reads Instance once, since each read builds a new
 * box, then adds buttons, may set a character limit, and calls Open. Buttons do not close the box,
 * so their actions can read InputString and must call Close themselves.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI2.Common
{
    /// <summary>
    /// A box that asks the player to type a line; it stays open until Close.
    /// </summary>
    public class InputMessageBox : MonoBehaviour
    {
        [SerializeField] private Text _titleField;
        [SerializeField] private InputField _inputField;
        [SerializeField] private UIButton _buttonTemplate;

        public static InputMessageBox Instance
        {
            get { return Instantiate(BundleManager.Load<GameObject>("ui2/common:InputMessageBox")).GetComponent<InputMessageBox>(); }
        }

        public string InputString
        {
            get { return _inputField.text; }
        }

        private void Awake()
        {
            // The template stays hidden and serves only as the pattern that AddButton copies; the
            // copies go under the template's parent.
            _buttonTemplate.gameObject.SetActive(false);
        }

        public void AddButton(string text, UnityAction action, bool isBlue)
        {
            var button = Instantiate(_buttonTemplate, _buttonTemplate.transform.parent);
            button.GetComponentInChildren<Text>().text = text;
            button.onClick.AddListener(action);
            button.gameObject.SetActive(true);
        }

        public void SetCharCount(int count)
        {
            // In Unity's InputField, a limit of 0 means no limit.
            _inputField.characterLimit = count;
        }

        public void Open(string title, string text)
        {
            _titleField.text = title;
            _inputField.text = text;
            gameObject.SetActive(true);
        }

        public void Close()
        {
            Destroy(gameObject);
        }
    }
}
