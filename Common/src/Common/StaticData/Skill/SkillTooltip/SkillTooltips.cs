/*
 * Empty marker classes with no fields, so a tooltip kind is told apart only by its type.
 */
namespace Common.StaticData.Skill.SkillTooltip
{
    // The tooltip shown for each kind of skill; SkillInfo.GetTooltipType names it.
    public class BoomShot { }
    public class ChainFireBall { }
    public class StatusDelta { }
    public class ChainLightning { }
    /// <summary>
    /// This LockOnLaser is a different type from SlingAction.LockOnLaser, so code that imports both
    /// namespaces must qualify the name.
    /// </summary>
    public class LockOnLaser { }
    public class SealComboAction { }
    public class MultiLockOnLaser { }
    public class ChangeSize { }
    public class Tornado { }
    public class PoisonArea { }
    public class RestorePosition { }
    public class KillStack { }
    public class LockOnComboAction { }
    public class HpDrain { }
    public class PickShield { }
    public class LockOnMissile { }
    public class MiracleVision { }
    public class Betray { }
    public class CountDownBomb { }
    public class DelayedComboAction { }
    public class LockOnMissileWithDamageArea { }
    public class LightningManSkill { }
    public class AlchemistSkill { }
    public class LightningRod { }
    public class PiratesSkill { }
}
