/*
 * Runs the arena's tutorial text through one scene-wide instance. The two message methods are
 * coroutines the caller yields on, so tutorial steps wait for them; speech bubbles stay up until
 * OnHideSpeechBubbleMessage. A single bubble object serves both summoner and monster, so a new
 * bubble replaces the one before it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Utility;

namespace UI2.Tutorial
{
    /// <summary>
    /// The arena's tutorial messages: the NPC's lines (a tap or the stay time moves on), the
    /// direction banner, and a speech bubble over a summoner or a monster.
    /// </summary>
    public class TutorialMessage : SingletonMonoBehaviour<TutorialMessage>
    {
        [SerializeField] private GameObject _npcMessage;
        [SerializeField] private Text _npcTextField;
        [SerializeField] private Button _npcNextButton;
        [SerializeField] private GameObject _directionMessage;
        [SerializeField] private Text _directionTextField;
        [SerializeField] private float _directionTime = 2f;
        [SerializeField] private GameObject _speechBubble;
        [SerializeField] private Text _speechBubbleTextField;
        [SerializeField] private Vector3 _summonerBubblePosition = new Vector3(300, 200, 0);

        /// <summary>
        /// Set by the next button and cleared at the start of each NPC message, so a tap made
        /// during an earlier message cannot skip the new one.
        /// </summary>
        private bool _isNext;

        private void Awake()
        {
            _npcNextButton.onClick.AddListener(() => _isNext = true);
        }

        public IEnumerator OnShowNpcMessage(string text, float time)
        {
            _isNext = false;
            _npcTextField.text = text;
            _npcMessage.SetActive(true);

            // The line ends on a tap or after time seconds, whichever comes first; with a time of
            // 0 or less the loop never yields, so the message is hidden at once.
            var endTime = Time.time + time;
            while (!_isNext && Time.time < endTime)
                yield return null;

            _npcMessage.SetActive(false);
        }

        public IEnumerator OnShowDirectionMessage(string text)
        {
            _directionTextField.text = text;
            _directionMessage.SetActive(true);
            yield return new WaitForSeconds(_directionTime);
            _directionMessage.SetActive(false);
        }

        public void OnShowSummonerSpeechBubbleMessage(bool isMine, string text)
        {
            var position = _summonerBubblePosition;
            // The player's own summoner gets the mirrored x, e.g. (300, 200) becomes (-300, 200).
            if (isMine)
                position.x = -position.x;
            OnShowSpeechBubble(position, text);
        }

        public void OnShowMonsterSpeechBubbleMessage(Vector3 position, string text)
        {
            OnShowSpeechBubble(position, text);
        }

        public void OnHideSpeechBubbleMessage()
        {
            _speechBubble.SetActive(false);
        }

        private void OnShowSpeechBubble(Vector3 position, string text)
        {
            _speechBubble.transform.localPosition = position;
            _speechBubbleTextField.text = text;
            _speechBubble.SetActive(true);
        }
    }
}
