/*
 * Shows a monster's name, level and its ActorTable HP at that level in a tooltip; Instance keeps
 * one and rebuilds it from the bundle once it is destroyed. OnShowLevelUp also shows the level-up
 * button, and closing destroys the tooltip and then posts OnCloseMonsterTooltip.
 */
using Common.StaticData;
using Common.StaticInfo;
using Events;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Lobby.Deck.View
{
    /// <summary>
    /// A monster's data at a level, with a level-up button when opened for an upgrade; closing it
    /// posts OnCloseMonsterTooltip.
    /// </summary>
    public class MonsterTooltip : MonoBehaviour
    {
        [SerializeField] private Text _nameField;
        [SerializeField] private Text _levelField;
        [SerializeField] private Text _hpField;
        [SerializeField] private Button _levelUpButton;
        [SerializeField] private Button _closeButton;

        private static MonsterTooltip _instance;
        /// <summary>
        /// Kept so that the level-up button acts on the monster shown last.
        /// </summary>
        private int _monsterId;

        public static MonsterTooltip Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Instantiate(BundleManager.Load<GameObject>("ui2/lobby:MonsterTooltip")).GetComponent<MonsterTooltip>();
                return _instance;
            }
        }

        private void Awake()
        {
            // The handler is looked up at each tap, so a LobbyHandler must be in the scene when
            // the button is pressed.
            _levelUpButton.onClick.AddListener(() => FindObjectOfType<LobbyHandler>().MonsterLevelUp(_monsterId));
            _closeButton.onClick.AddListener(() =>
            {
                Destroy(gameObject);
                EventSystem.Instance.Post(EventAttributeType.OnCloseMonsterTooltip);
            });
        }

        public void OnShowLevelInfo(int monsterId, int level)
        {
            _monsterId = monsterId;
            _nameField.text = Localizing.Instance.GetValue("Monster.Name." + monsterId);
            _levelField.text = level.ToString();
            _hpField.text = StaticInfoManager.Instance.ActorTable.Get(new IntegerKeyType(monsterId, level)).Hp.ToString();
            // Hidden on every plain show, so only OnShowLevelUp leaves the button visible; because
            // the instance is reused, this also clears the button left over from an earlier
            // level-up view.
            _levelUpButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        public void OnShowLevelUp(int monsterId, int level)
        {
            OnShowLevelInfo(monsterId, level);
            _levelUpButton.gameObject.SetActive(true);
        }
    }
}
