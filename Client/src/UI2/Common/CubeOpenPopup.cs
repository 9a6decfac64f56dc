/*
 * Shows what opening a cube gave: each read of Instance builds a new popup from the bundle, and
 * OnSetData fills the grade, the rewards and the note. The close button raises Close before
 * destroying the popup, so listeners run while it still exists.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Types;
using Net.WWW.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI2.Common
{
    /// <summary>
    /// Shows what an opened cube gave; closing raises Close.
    /// </summary>
    public class CubeOpenPopup : MonoBehaviour
    {
        [SerializeField] private Text _gradeField;
        [SerializeField] private Text _rewardField;
        [SerializeField] private Text _descriptionField;
        [SerializeField] private Button _closeButton;

        public UnityEvent Close = new UnityEvent();

        public static CubeOpenPopup Instance
        {
            get { return Instantiate(BundleManager.Load<GameObject>("ui2/common:CubeOpenPopup")).GetComponent<CubeOpenPopup>(); }
        }

        private void Awake()
        {
            _closeButton.onClick.AddListener(() =>
            {
                Close.Invoke();
                Destroy(gameObject);
            });
        }

        public void OnSetData(ConsumeGrade grade, List<MonsterCapsuleModel> rewardList, string description)
        {
            _gradeField.text = Localizing.Instance.GetValue("UI.Cube." + grade);
            // Each reward becomes "name xCount" and the rewards are joined with ", ", so counts of
            // 3 and 1 read as "A x3, B x1"; an empty list leaves the field blank.
            _rewardField.text = string.Join(", ", rewardList.Select(reward =>
                Localizing.Instance.GetValue("Monster.Name." + reward.MonsterId) + " x" + reward.Count));
            _descriptionField.text = description;
        }
    }
}
