namespace Common.StaticData.Tooltip
{
    /// <summary>
    /// Each row is looked up by an int key in StaticInfoManager.
    /// </summary>
    public class SkillTooltipInfo : IntegerKeyData { }
    public class MonsterTooltipInfo : IntegerKeyData { }
}
