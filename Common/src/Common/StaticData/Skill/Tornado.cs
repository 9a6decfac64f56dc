/*
 * Skill data for a tornado: a hit time, damage, a radius, a hit interval, a speed, marking and
 * main effects, and a runtime move object.
 */
using System;
using Common.StaticData.Skill.Projectile;
using Common.Types;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("Tornado")]
    public class Tornado : SkillInfo
    {
        /// <summary>
        /// Adds HitTime to the base shot time, so a base of 1.0 and a HitTime of 2.5 give 3.5.
        /// </summary>
        public override float ProcessTime
        {
            get { return base.ProcessTime + HitTime; }
        }
        
        public float HitTime;
        public float Damage;
        public float Radius;
        public float HitInterval;
        public float Speed;

        public VAHeader MarkingEffectPath;
        public VAHeader EffectPath;
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.Tornado);
        }
    }
}
