using Common.StaticInfo;
using Net.WWW.Model;
using UnityEngine;

namespace UI2.Lobby
{
    /// <summary>
    /// The player as the lobby shows them, and the end of the current league on the game clock.
    /// </summary>
    public class LobbyModel
    {
        public const float TierLeagueSeconds = 7 * 24 * 60 * 60;

        private static LobbyModel _instance;

        public PlayerInfoModel PlayerInfo;
        public float TierLeagueEndTime = TierLeagueSeconds;

        public static LobbyModel Instance
        {
            get { return _instance ?? (_instance = new LobbyModel()); }
        }

        public string Nickname
        {
            get { return Localizing.Instance.GetValue(PlayerInfo.Nickname); }
        }

        public int ArenaPoint
        {
            get { return PlayerInfo.ArenaPoint; }
        }

        public int MysticOrbLevel
        {
            get { return StaticInfoManager.Instance.GetMysticOrbLevel(ArenaPoint); }
        }

        /// <summary>
        /// Once the league has ended, the next one starts now.
        /// </summary>
        public void OnCheckTierLeagueEndTime()
        {
            if (Time.time >= TierLeagueEndTime)
                TierLeagueEndTime = Time.time + TierLeagueSeconds;
        }
    }
}
