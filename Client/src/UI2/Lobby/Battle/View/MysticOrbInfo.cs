/*
 * Shows the orb level of a rating and how far the rating has come through the span between the Elo
 * thresholds of EloInfos on either side of it.
 */
using Common.StaticInfo;
using UI2.Common;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Lobby.Battle.View
{
    /// <summary>
    /// The orb level of a rating and the progress towards the next level.
    /// </summary>
    public class MysticOrbInfo : MonoBehaviour
    {
        [SerializeField] private Text _levelField;
        [SerializeField] private ProgressBar _progressBar;

        public void OnChangeLevel(int prevArenaPoint, int arenaPoint)
        {
            _levelField.text = StaticInfoManager.Instance.GetMysticOrbLevel(arenaPoint).ToString();

            var items = StaticInfoManager.Instance.EloInfos.items;
            // next is the first threshold above the rating; -1 means the rating is above every
            // threshold and 0 means it is below the first, and in both cases the bar is filled.
            var next = items.FindIndex(item => arenaPoint < item.Elo);
            if (next <= 0)
            {
                _progressBar.OnChangeValue(1, 1);
                return;
            }

            // For example, thresholds 100 and 200 with a rating of 150 give 50 of 100.
            _progressBar.OnChangeValue(arenaPoint - items[next - 1].Elo, items[next].Elo - items[next - 1].Elo);
        }
    }
}
