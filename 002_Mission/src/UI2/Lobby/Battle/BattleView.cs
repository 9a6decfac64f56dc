using UnityEngine;

namespace UI2.Lobby.Battle
{
    /// <summary>
    /// The lobby's battle tab.
    /// </summary>
    public class BattleView : MonoBehaviour
    {
        public enum StageMode
        {
            PVP,
            Tutorial
        }
    }
}
