using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI2.Common
{
    /// <summary>
    /// Asks which local deck to copy into; a deck button raises OnButtonClick with its number,
    /// counted from 1, and hides the box.
    /// </summary>
    public class CopyMessageBox : MonoBehaviour
    {
        public class DeckEvent : UnityEvent<int>
        {
        }

        [SerializeField] private List<Button> _deckButtons;

        public DeckEvent OnButtonClick = new DeckEvent();

        private void Awake()
        {
            for (var i = 0; i < _deckButtons.Count; i++)
            {
                var deckNo = i + 1;
                _deckButtons[i].onClick.AddListener(() =>
                {
                    gameObject.SetActive(false);
                    OnButtonClick.Invoke(deckNo);
                });
            }
        }
    }
}
