using System;
using Common.StaticInfo;
using UI2.Common;
using UI2.Lobby.Models;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Lobby.Deck.View
{
    /// <summary>
    /// A card of a deck; a tap raises OnButtonClick and opens the select panel where there is
    /// one.
    /// </summary>
    public class Element : MonoBehaviour
    {
        [SerializeField] private Text _nameField;
        [SerializeField] private Text _levelField;
        [SerializeField] private Select _select;
        [SerializeField] private int _elementId;

        private ElementModel _model;

        public event Action<ElementModel> OnButtonClick;

        /// <summary>
        /// A monster with a spare card, below its grade's top level.
        /// </summary>
        public bool IsUpgradable
        {
            get
            {
                return _model != null && _model.Type == ElementType.Monster && _model.Count > 0 &&
                       _model.Level < StaticInfoManager.Instance.LevelUpInfoGetMaxLevel(_model.Grade);
            }
        }

        private void Awake()
        {
            GetComponent<ButtonController>().OnButtonClick.AddListener(() =>
            {
                if (_select != null)
                    _select.OnShow(_model);
                OnButtonClick?.Invoke(_model);
            });
            if (_elementId == 0)
                return;
            DeckModel.Instance.OnChange += OnChangeDeck;
            OnChangeDeck();
        }

        private void OnDestroy()
        {
            DeckModel.Instance.OnChange -= OnChangeDeck;
        }

        /// <summary>
        /// A card of the lobby's deck shows the player's card of its id as the deck changes.
        /// </summary>
        private void OnChangeDeck()
        {
            var model = DeckModel.Instance.ElementList.Find(element => element.Id == _elementId);
            if (model != null)
                OnUpdate(model, false, true);
        }

        public void OnUpdate(ElementModel model, bool isSelected, bool isShowLevel)
        {
            _model = model;
            _nameField.text = Localizing.Instance.GetValue(model.NameStr);
            _levelField.text = isShowLevel ? "Lv." + model.Level : string.Empty;
        }
    }
}
