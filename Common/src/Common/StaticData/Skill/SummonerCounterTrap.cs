/*
 * Trap skill data with an AliveTurn count and a runtime move object, listed under union key 23.
 */
using System;
using Common.StaticData.Skill.Projectile;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("SummonerCounterTrap")]
    public class SummonerCounterTrap : SkillInfo
    {
        public int AliveTurn;
        /// <summary>
        /// Set at runtime; both serializers ignore it.
        /// </summary>
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;

        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
