/*
 * Switches lobby tabs: button i stands for SceneName i, and a tap shows only view i and then
 * raises OnChangeMenu. The order of _buttons and _views must therefore follow Battle, Deck, Craft.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI2.Lobby.Common
{
    /// <summary>
    /// The lobby's tabs: a tap shows that tab's view and raises OnChangeMenu.
    /// </summary>
    public class BottomMenu : MonoBehaviour
    {
        public enum SceneName
        {
            Battle,
            Deck,
            Craft
        }

        public class MenuEvent : UnityEvent<SceneName>
        {
        }

        [SerializeField] private List<Button> _buttons;
        [SerializeField] private List<GameObject> _views;

        public MenuEvent OnChangeMenu = new MenuEvent();

        public List<Button> Buttons
        {
            get { return _buttons; }
        }

        private void Awake()
        {
            for (var i = 0; i < _buttons.Count; i++)
            {
                // Copied into a local on each pass so that each listener keeps its own tab rather
                // than the loop's final index.
                var sceneName = (SceneName)i;
                _buttons[i].onClick.AddListener(() => OnChangeMenuButton(sceneName));
            }
        }

        private void OnChangeMenuButton(SceneName sceneName)
        {
            for (var i = 0; i < _views.Count; i++)
                _views[i].SetActive(i == (int)sceneName);
            OnChangeMenu.Invoke(sceneName);
        }
    }
}
