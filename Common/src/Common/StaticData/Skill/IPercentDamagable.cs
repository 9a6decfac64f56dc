namespace Common.StaticData.Skill
{
    /// <summary>
    /// A skill whose damage is a percentage of the target's HP.
    /// </summary>
    public interface IPercentDamagable
    {
        float GetPercentDamageForActor();
        float GetPercentDamageForSummoner();
    }
}
