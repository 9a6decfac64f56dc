/*
 * Shows one skill's name, level, cost and tooltip kind, read from SkillInfos by skill id. Instance
 * keeps a single tooltip and builds a new one from the bundle only when none is alive.
 */
using Common.StaticInfo;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Lobby.Deck
{
    /// <summary>
    /// A skill's data at a level: its name, level, cost and the kind of tooltip it has.
    /// </summary>
    public class SkillTooltip : MonoBehaviour
    {
        [SerializeField] private Text _nameField;
        [SerializeField] private Text _levelField;
        [SerializeField] private Text _costField;
        [SerializeField] private Text _kindField;
        [SerializeField] private Button _closeButton;

        private static SkillTooltip _instance;

        public static SkillTooltip Instance
        {
            get
            {
                // Unity's overloaded null check is true once the object is destroyed, so after the
                // close button destroys the tooltip, the next read builds a fresh one.
                if (_instance == null)
                    _instance = Instantiate(BundleManager.Load<GameObject>("ui2/lobby:SkillTooltip")).GetComponent<SkillTooltip>();
                return _instance;
            }
        }

        private void Awake()
        {
            _closeButton.onClick.AddListener(() => Destroy(gameObject));
        }

        public void OnShowLevelInfo(int skillId, int level)
        {
            var skill = StaticInfoManager.Instance.SkillInfos[skillId];
            _nameField.text = Localizing.Instance.GetValue("Skill.Name." + skillId);
            _levelField.text = level.ToString();
            _costField.text = skill.UsingCost.ToString();
            _kindField.text = skill.GetTooltipType().Name;
            gameObject.SetActive(true);
        }
    }
}
