/*
 * Skill data for chain lightning: an interval between hits, a hit cap, a radius and a runtime move
 * object.
 */
using System;
using Common.StaticData.Skill.Projectile;
using Common.Types;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("ChainLightning")]
    public class ChainLightning : SkillInfo
    {
        public float HitInterval;
        /// <summary>
        /// Declared as a float although it counts hits, so the data may give it a fractional value.
        /// </summary>
        public float MaxHitCount;
        public float Radius;
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.ChainLightning);
        }
    }
}
