/*
 * Shows a hint chosen by the number of tutorial arenas cleared, e.g. 2 reads the key ending in
 * ".2", and hides it on OnHide.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Tutorial
{
    /// <summary>
    /// Points the player at the next tutorial arena.
    /// </summary>
    public class TutorialNavi : MonoBehaviour
    {
        [SerializeField] private Text _textField;

        public void OnShow(int lastClearedTutorialArena)
        {
            _textField.text = Localizing.Instance.GetValue("UI.Lobby.TutorialNavi." + lastClearedTutorialArena);
            gameObject.SetActive(true);
        }

        public void OnHide()
        {
            gameObject.SetActive(false);
        }
    }
}
