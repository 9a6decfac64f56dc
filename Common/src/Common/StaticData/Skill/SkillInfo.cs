/*
 * Abstract base for every skill's static data, keyed through IntegerKeyData. It holds the fields
 * all skills share: cost, damage type, effects, shake ids, grade, cooldown, freeze settings, and
 * the shot and interval action records. Each concrete subclass adds its own fields and names its
 * tooltip type through GetTooltipType. XmlSerializer and MessagePack both find the concrete
 * subclass from the attribute lists on this class, so a new subclass must be added to both lists.
 * The combined instant skill type and the process time are derived from stored fields when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.StaticData.Actor;
using Common.Types;
using System.Xml.Serialization;
using MessagePack;

namespace Common.StaticData.Skill
{
    // XmlInclude lets XmlSerializer read and write each listed subclass wherever a SkillInfo is
    // declared, using that subclass's XmlType name. The MessagePack Union keys tag the concrete
    // type in packed data. They appear out of order and with gaps, but each key must stay unique
    // and fixed for its type. Changing a key makes data packed earlier decode as another subclass,
    // or not decode at all.
    [XmlType("SkillInfo")]
    [XmlInclude(typeof(BoomShot))]
    [XmlInclude(typeof(ChainFireBall))]
    [XmlInclude(typeof(StatusDelta))]
    [XmlInclude(typeof(ChainLightning))]
    [XmlInclude(typeof(NextTurn))]
    [XmlInclude(typeof(LockOnLaser))]
    [XmlInclude(typeof(SealComboAction))]
    [XmlInclude(typeof(MultiLockOnLaser))]
    [XmlInclude(typeof(CounterAction))]
    [XmlInclude(typeof(ChangeSize))]
    [XmlInclude(typeof(Tornado))]
    [XmlInclude(typeof(MonsterCounterAction))]
    [XmlInclude(typeof(TrollPotion))]
    [XmlInclude(typeof(ElementSkillDamageRate))]
    [XmlInclude(typeof(GiveShield))]
    [XmlInclude(typeof(OgrePotion))]
    [XmlInclude(typeof(PoisonArea))]
    [XmlInclude(typeof(RestorePosition))]
    [XmlInclude(typeof(ExposeWeakPoint))]
    [XmlInclude(typeof(SummonerCounterTrap))]
    [XmlInclude(typeof(SealComboActionTrap))]
    [XmlInclude(typeof(SealSkillTrap))]
    [XmlInclude(typeof(ClientDummyTrap))]
    [XmlInclude(typeof(NeverDieTrap))]
    [XmlInclude(typeof(KillStack))]
    [XmlInclude(typeof(LockOnComboAction))]
    [XmlInclude(typeof(HpDrain))]
    [XmlInclude(typeof(PickShield))]
    [XmlInclude(typeof(LockOnMissile))]
    [XmlInclude(typeof(PickMonsterHeal))]
    [XmlInclude(typeof(GravityArea))]
    [XmlInclude(typeof(MiracleVision))]
    [XmlInclude(typeof(Betray))]
    [XmlInclude(typeof(CountDownBomb))]
    [XmlInclude(typeof(DelayedComboAction))]
    [XmlInclude(typeof(LockOnMissileWithDamageArea))]
    [XmlInclude(typeof(LightningManSkill))]
    [XmlInclude(typeof(AlchemistSkill))]
    [XmlInclude(typeof(LightningRod))]
    [XmlInclude(typeof(PiratesSkill))]
    [MessagePack.Union(0, typeof(BoomShot))]
    [MessagePack.Union(2, typeof(ChainFireBall))]
    [MessagePack.Union(3, typeof(StatusDelta))]
    [MessagePack.Union(4, typeof(LockOnLaser))]
    [MessagePack.Union(6, typeof(ChainLightning))]
    [MessagePack.Union(5, typeof(NextTurn))]
    [MessagePack.Union(7, typeof(SealComboAction))]
    [MessagePack.Union(42, typeof(MultiLockOnLaser))]
    [MessagePack.Union(8, typeof(CounterAction))]
    [MessagePack.Union(9, typeof(ChangeSize))]
    [MessagePack.Union(10, typeof(Tornado))]
    [MessagePack.Union(12, typeof(MonsterCounterAction))]
    [MessagePack.Union(13, typeof(TrollPotion))]
    [MessagePack.Union(11, typeof(ElementSkillDamageRate))]
    [MessagePack.Union(18, typeof(GiveShield))]
    [MessagePack.Union(14, typeof(OgrePotion))]
    [MessagePack.Union(17, typeof(PoisonArea))]
    [MessagePack.Union(21, typeof(RestorePosition))]
    [MessagePack.Union(22, typeof(ExposeWeakPoint))]
    [MessagePack.Union(23, typeof(SummonerCounterTrap))]
    [MessagePack.Union(24, typeof(SealComboActionTrap))]
    [MessagePack.Union(25, typeof(SealSkillTrap))]
    [MessagePack.Union(26, typeof(ClientDummyTrap))]
    [MessagePack.Union(27, typeof(NeverDieTrap))]
    [MessagePack.Union(28, typeof(KillStack))]
    [MessagePack.Union(29, typeof(LockOnComboAction))]
    [MessagePack.Union(30, typeof(HpDrain))]
    [MessagePack.Union(32, typeof(PickShield))]
    [MessagePack.Union(33, typeof(LockOnMissile))]
    [MessagePack.Union(34, typeof(PickMonsterHeal))]
    [MessagePack.Union(35, typeof(GravityArea))]
    [MessagePack.Union(36, typeof(MiracleVision))]
    [MessagePack.Union(37, typeof(Betray))]
    [MessagePack.Union(38, typeof(CountDownBomb))]
    [MessagePack.Union(39, typeof(DelayedComboAction))]
    [MessagePack.Union(40, typeof(LockOnMissileWithDamageArea))]
    [MessagePack.Union(41, typeof(LightningManSkill))]
    [MessagePack.Union(43, typeof(AlchemistSkill))]
    [MessagePack.Union(44, typeof(LightningRod))]
    [MessagePack.Union(45, typeof(PiratesSkill))]
    public abstract class SkillInfo : IntegerKeyData
    {
        public int OwnerActorId;
        public bool IsTrap;
        
        // Each repeated InstantSkillType element adds one value, and the InstantSkillType property
        // folds them together. The list must be non-null whenever that property is read while its
        // cache still holds None.
        [XmlElement("InstantSkillType")]
        public List<InstantSkillType> InstantSkillTypes;
        
        public DamageType DamageType;
        public int UsingCost;
        public string PrefabPath;
        public string ExplanationVideoPath;
        public int SummonerSkillAttackAnimationIndex;
        public VAHeader HitEffectPath;
        public bool SummonerRotateToTarget;
        public float RotateTime;
        public string HitActorShakeId;
        public string HitCameraShakeId;
        public string NoHitCameraShakeId;
        // One string per repeated DescTextList element, in document order.
        [XmlElement("DescTextList")]
        public List<string> DescTextList;
        public MonsterGrade SkillGrade;
        public int MinimumArena;
        public bool IsHide;
        public int CoolTimeTurn;
        // Skill-wide freeze settings. Some subclasses carry a separate freeze record for their own
        // explosion or size change.
        public HitFreezeInfo FreezeInfo;
        // Must be set before ProcessTime is read, because the base getter dereferences it.
        public ShotActionInfo ShotAction;
        public IntervalActionInfo IntervalAction;
        // One SkillParamType per repeated TableType element.
        [XmlElement("TableType")]
        public List<SkillParamType> TableTypes;
        public float PostDelay;
        public float AliveTime;
        protected List<string> _buffIds;
        public string ActionMessage;
        
        // Cache for the InstantSkillType property; None means not yet computed. A list whose
        // combined value is None is therefore recomputed on every read.
        private InstantSkillType _instantSkillType = InstantSkillType.None;
        // Returns the bitwise OR of all entries in InstantSkillTypes, so entries A and B give A |
        // B. The value is computed on first read and then served from the cache. Once a non-None
        // value is cached, later edits to the list are not seen.
        public InstantSkillType InstantSkillType
        {
            get
            {
                if (_instantSkillType != InstantSkillType.None)
                {
                    return _instantSkillType;
                }

                for (int i = 0; i < InstantSkillTypes.Count; i++)
                {
                    // The first entry is assigned rather than ORed, so the fold starts from that
                    // entry.
                    if (i == 0) _instantSkillType = InstantSkillTypes[i];
                    else _instantSkillType |= InstantSkillTypes[i];
                }

                // With an empty list the loop does nothing and None is returned.
                return _instantSkillType;
            }
        }

        // These initializers give defaults the data can override: no element, usable, a next-skill
        // time of 3.0, and first-target freeze on.
        public SkillElementType Element = SkillElementType.None;
        public bool IsUsable = true;
        public float NextSkillActiveTime = 3.0f;
        public bool IsHitTheFirstTargetFreeze = true;

        // Base duration is the shot's animation delay plus its attack start time, so 0.4 and 0.6
        // give 1.0. It is virtual so that subclasses such as Tornado can extend it.
        public virtual float ProcessTime
        {
            get { return ShotAction.SkillAtk_Animation_DelayTime + ShotAction.SkillAtk_StartTime; }
        }

        // Each concrete subclass maps itself to a SkillTooltip type; where one is returned, it
        // carries the subclass's own name.
        public abstract Type GetTooltipType();
    }
}
