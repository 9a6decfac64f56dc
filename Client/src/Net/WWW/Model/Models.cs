using System.Collections.Generic;
using Common.Types;

namespace Net.WWW.Model
{
    public class PlayerInfoModel
    {
        public long Pid;
        public string Nickname;
        public string Country;
        public int ArenaPoint;
        public int LastClearedTutorialArena;
    }

    public class LoginInfo
    {
        public PlayerInfoModel PlayerInfo;
    }

    public class ResultModel
    {
        public LobbyErrors ErrorCode;
        public string ErrorText;
    }

    /// <summary>
    /// A deck by slot (1 is the summoner) and the level of each element id.
    /// </summary>
    public class ProfileDeckInfo
    {
        public Dictionary<int, int> SlotData = new Dictionary<int, int>();
        public Dictionary<int, int> LevelData = new Dictionary<int, int>();
    }

    public class ProfileModel
    {
        public ErrorCode ErrorCode;
        public string Nickname;
        public int ArenaPoint;
        public int BestElo;
        public int AccountLevel;
        public ProfileDeckInfo CurrentDeck;
    }

    /// <summary>
    /// A monster won from a cube.
    /// </summary>
    public class MonsterCapsuleModel
    {
        public int MonsterId;
        public int Count;
    }
}
