using System.Collections.Generic;

namespace Common.StaticData.Mission
{
    public class MissionRewardInfo : IntegerKeyData { }
    public class PeriodicMissionInfo : IntegerKeyData { }
    public class MakeCubeRewardInfo : IntegerKeyData { }
    public class NewTierEnterMissionInfo { }

    /// <summary>
    /// ELO match rewards by orb level, for a win and for a completed match.
    /// </summary>
    public class WinEloMatchRewardInfo
    {
        public List<RewardData> WinReward = new List<RewardData>();
        public List<RewardData> CompleteReward = new List<RewardData>();

        public class RewardData
        {
            public int Level;
        }
    }
}
