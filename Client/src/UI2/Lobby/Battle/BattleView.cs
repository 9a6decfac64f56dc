using DynamicInfo;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Lobby.Battle
{
    /// <summary>
    /// The lobby's battle tab: until the three tutorial arenas are cleared, its start button
    /// opens the next one.
    /// </summary>
    public class BattleView : MonoBehaviour
    {
        public enum StageMode
        {
            PVP,
            Tutorial
        }

        [SerializeField] private Button _startButton;

        private void Awake()
        {
            _startButton.onClick.AddListener(OnStart);
        }

        private void OnStart()
        {
            if (MyInfo.Instance.LastClearedTutorialArena >= 3)
                return;

            MyInfo.Instance.SelectedMissionId = MyInfo.Instance.LastClearedTutorialArena + 1;
            GameManager.Instance.SetArenaContextMainScene(StageSelector.GetStageIdInTutorial());
            GameManager.Instance.LoadGameContext(GameContextType.SingleArenaGame);
        }
    }
}
