using System.Collections.Generic;

namespace Common.StaticData.MysticOrbLevelTable
{
    public class DailyRewardLimitInfo : IntegerKeyData { }
    public class MatchRewardInfo : IntegerKeyData { }

    /// <summary>
    /// Orb levels by the rating at which each starts, by rising Elo.
    /// </summary>
    public class EloInfo
    {
        public List<Item> items = new List<Item>();

        public class Item
        {
            public int Elo;
            public int Level;
        }
    }

    /// <summary>
    /// Summoner HP bonus by orb level.
    /// </summary>
    public class TierAdditionalInfo
    {
        public List<Item> items = new List<Item>();

        public class Item
        {
            public int Level;
            public int AdditionalSummonerHp;
        }
    }
}
