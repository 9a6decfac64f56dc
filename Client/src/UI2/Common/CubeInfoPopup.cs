/*
 * Fills a cube-info popup: each read of Instance builds a new copy from the bundle, OnShow writes
 * its text, and the close button destroys that copy.
 */
using Common.Types;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Common
{
    /// <summary>
    /// What the cube of a rating row holds.
    /// </summary>
    public class CubeInfoPopup : MonoBehaviour
    {
        [SerializeField] private Text _titleField;
        [SerializeField] private Text _arenaPointField;
        [SerializeField] private Button _closeButton;

        /// <summary>
        /// Not cached, so reading Instance twice opens two popups; keep the one that was returned.
        /// </summary>
        public static CubeInfoPopup Instance
        {
            get { return Instantiate(BundleManager.Load<GameObject>("ui2/common:CubeInfoPopup")).GetComponent<CubeInfoPopup>(); }
        }

        private void Awake()
        {
            _closeButton.onClick.AddListener(() => Destroy(gameObject));
        }

        public void OnShow(int level, int arenaPoint, ConsumeGrade grade)
        {
            // Only BRONZE is titled by orb level, e.g. level 4 gives the Level text followed by "
            // 4"; other grades show their league grade name.
            _titleField.text = grade == ConsumeGrade.BRONZE
                ? Localizing.Instance.GetValue("UI.CubeInfo.Level") + " " + level
                : Localizing.Instance.GetValue("UI.TierLeagueInfo.Grade." + grade);
            _arenaPointField.text = arenaPoint.ToString();
        }
    }
}
