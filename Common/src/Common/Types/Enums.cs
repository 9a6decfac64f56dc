using System;

namespace Common.Types
{
    public enum SizeType
    {
        Small,
        Medium,
        Large
    }

    public enum ArenaMatchType
    {
        UNKNOWN,
        HENIR_SINGLE,
        ELO
    }

    /// <summary>
    /// Cube grades and tier-league grades. A rating below every league grade is BRONZE, which is
    /// why BRONZE shares the value of Unknown.
    /// </summary>
    public enum ConsumeGrade
    {
        Unknown = 0,
        BRONZE = Unknown,
        Normal,
        Rare,
        Epic,
        Legend,
        SILVER,
        GOLD,
        PLATINUM,
        DIAMOND
    }

    public enum MonsterGrade
    {
        Normal,
        Rare,
        Epic,
        Legend
    }

    public enum DamageType
    {
        Normal,
        Percent
    }

    [Flags]
    public enum InstantSkillType
    {
        None = 0,
        Attack = 1,
        Buff = 2,
        Debuff = 4,
        Trap = 8
    }

    public enum SkillElementType
    {
        None,
        Fire,
        Water,
        Wind,
        Lightning
    }

    public enum SkillParamType
    {
        Damage,
        Rate,
        Count
    }

    public enum SkillSpeechType
    {
        None,
        Shot,
        Hit
    }

    public enum ActionTableType
    {
        Combo,
        Sling,
        Auto
    }
}
