/*
 * Skill data for a chained fireball: a marking effect, an animation index, damage rates for one to
 * four hits, a hit time and a runtime move object.
 */
using System;
using Common.StaticData.Skill.Projectile;
using Common.Types;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("ChainFireBall")]
    public class ChainFireBall : SkillInfo
    {
        public VAHeader MarkingEffectPath;
        /// <summary>
        /// Stays -1 when the data does not set it.
        /// </summary>
        public int ChainAttackAnimationIndex = -1;
        public float DefaultDamageRate;
        public float DoubleHitDamageRate;
        public float TripleHitDamageRate;
        public float QuadraHitDamageRate;
        public float HitTime;
        /// <summary>
        /// Runtime state only; both serializers leave it out.
        /// </summary>
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.ChainFireBall);
        }
    }
}
