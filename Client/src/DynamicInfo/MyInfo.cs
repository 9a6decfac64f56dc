/*
 * Keeps the logged-in player's data in a singleton that survives scene loads; the login reply
 * fills Playerinfo, while Team is set separately and is what the team helpers compare actors
 * against.
 */
using Common.Types;
using Net.WWW.Model;
using Utility;

namespace DynamicInfo
{
    /// <summary>
    /// The logged-in player's state on this device.
    /// </summary>
    public class MyInfo : SingletonMonoBehaviour<MyInfo>
    {
        public PlayerInfoModel Playerinfo;
        public int LastClearedTutorialArena;
        public int SelectedMissionId;
        public ArenaMatchType MatchType;

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        public TeamType Team
        {
            get;
            set;
        }

        public long Pid
        {
            // Reading this before the login reply has set Playerinfo throws a
            // NullReferenceException.
            get { return Playerinfo.Pid; }
        }

        public TeamType GetEnemyTeamType()
        {
            // Any Team value other than Blue gives Blue.
            return Team == TeamType.Blue ? TeamType.Red : TeamType.Blue;
        }

        public bool IsOurTeam(ActorBase actor)
        {
            return actor.Team == Team;
        }
    }
}
