using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI2.Common
{
    /// <summary>
    /// The terms of service; agreeing raises OnAgree and closes the box.
    /// </summary>
    public class AgreeMessageBox : MonoBehaviour
    {
        [SerializeField] private Button _agreeButton;

        public UnityEvent OnAgree = new UnityEvent();

        private void Awake()
        {
            _agreeButton.onClick.AddListener(() =>
            {
                OnAgree.Invoke();
                Destroy(gameObject);
            });
        }
    }
}
