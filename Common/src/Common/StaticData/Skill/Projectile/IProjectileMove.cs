namespace Common.StaticData.Skill.Projectile
{
    /// <summary>
    /// How a skill's projectile moves; the client supplies it, so the data files never hold one.
    /// </summary>
    public interface IProjectileMove
    {
    }
}
