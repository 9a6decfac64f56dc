using System;
using System.Collections.Generic;
using System.Linq;
using Common.Types;

namespace Common.StaticData
{
    public class MoveInfo : IntegerKeyData { }
    public class OrbInfo : IntegerKeyData { }
    public class EmotionInfo : IntegerKeyData { }
    public class MinionInfo : IntegerKeyData { }
    public class SummonerDirectingInfo : IntegerKeyData { }
    public class SummonerSkillLevelUpInfo : IntegerKeyData { }
    public class AdsRewardInfo : IntegerKeyData { }
    public class VisualEffectInfo : IntegerKeyData { }
    public class AudioEffectInfo : IntegerKeyData { }

    public class ShakeInfo : IKeyData<string>
    {
        public string Id;
        string IKeyData<string>.Key { get { return Id; } }
    }

    public class BuffInfo : IKeyData<string>
    {
        public string Id;
        string IKeyData<string>.Key { get { return Id; } }
    }

    public class TeamPushingSpeedInfo : IKeyData<SizeType>
    {
        public SizeType Size;
        SizeType IKeyData<SizeType>.Key { get { return Size; } }
    }

    public class ElixirMatchInfo : IKeyData<ArenaMatchType>
    {
        public ArenaMatchType MatchType;
        ArenaMatchType IKeyData<ArenaMatchType>.Key { get { return MatchType; } }
    }

    public class MinionTable : IKeyData<IntegerKeyType>
    {
        public int Id;
        public int Level;
        IntegerKeyType IKeyData<IntegerKeyType>.Key { get { return new IntegerKeyType(Id, Level); } }
    }

    public class MpInfo { }
    public class EffectInfo { }
    public class ArrowInfo { }
    public class DirectingInfo { }
    public class NormalHitInfo { }
    public class SoundInfo { }
    public class ColorInfo { }
    public class MatchRewardFixedInfo { }
    public class GameLogicInfo { }
    public class IntroInfo { }
    public class StageInfo
    {
        public int TutorialStageId;
    }

    public class OneLineTipInfo { }

    public class DamageInfo
    {
        /// <summary>
        /// Damage rate applied to the hit of a given number in a series.
        /// </summary>
        [Serializable]
        public class HitCountDamageRate
        {
            public int HitCount;
            public float DamageRate;
        }
    }

    /// <summary>
    /// Cost of levelling a monster of one grade to one level.
    /// </summary>
    public class LevelUpInfo
    {
        public MonsterGrade Grade;
        public int Level;
    }

    public class LevelUpInfoList
    {
        public List<LevelUpInfo> items = new List<LevelUpInfo>();

        /// <summary>
        /// The row of that grade and level, or null when there is none.
        /// </summary>
        public LevelUpInfo Retrieve(MonsterGrade type, int level)
        {
            return items.FirstOrDefault(x => x.Grade == type && x.Level == level);
        }

        /// <summary>
        /// The highest level listed for the grade, or 0 when it has none.
        /// </summary>
        public int GetMaxLevel(MonsterGrade type)
        {
            return items.Where(x => x.Grade == type).Select(x => x.Level).DefaultIfEmpty(0).Max();
        }
    }
}
