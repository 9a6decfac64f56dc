/*
 * Skill data for a counter. It holds a turn count, a projectile count, a cap on active instances,
 * damage reduce and counter damage rates, and a runtime move object.
 */
using System;
using Common.StaticData.Skill.Projectile;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("CounterAction")]
    public class CounterAction : SkillInfo
    {
        public int AliveTurn;
        public int ProjectileCount;
        public int MaxActiveCount;
        public float DamageReduceRate;
        public float CounterDamageRate;
        
        /// <summary>
        /// Held only at runtime; XML and MessagePack both ignore it.
        /// </summary>
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;
        
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
