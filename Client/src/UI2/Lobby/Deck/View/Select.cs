/*
 * Panel for the card a deck Element was tapped on: OnShow stores the card and shows the panel, and
 * the upgrade button opens MonsterTooltip in level-up mode for that card's id and level. The close
 * button hides the panel and then raises Close.
 */
using UI2.Lobby.Models;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI2.Lobby.Deck.View
{
    /// <summary>
    /// The panel of a chosen card: its upgrade button opens the card's level-up tooltip; closing
    /// raises Close.
    /// </summary>
    public class Select : MonoBehaviour
    {
        [SerializeField] private Button _upgradeButton;
        [SerializeField] private Button _closeButton;

        private ElementModel _model;

        public UnityEvent Close = new UnityEvent();

        public Button UpgradeButton
        {
            get { return _upgradeButton; }
        }

        private void Awake()
        {
            // Reads _model at tap time, so OnShow must have run first.
            _upgradeButton.onClick.AddListener(() => MonsterTooltip.Instance.OnShowLevelUp(_model.Id, _model.Level));
            _closeButton.onClick.AddListener(() =>
            {
                gameObject.SetActive(false);
                Close.Invoke();
            });
        }

        public void OnShow(ElementModel model)
        {
            _model = model;
            gameObject.SetActive(true);
        }
    }
}
