/*
 * Skill data with a buff id, a team flag and a runtime move object, listed under union key 3.
 */
using System;
using System.Xml.Serialization;
using Common.StaticData.Skill.Projectile;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("StatusDelta")]
    public class StatusDelta : SkillInfo
    {
        public string BuffId;
        public bool IsTeam;
        /// <summary>
        /// Not written by XML or by MessagePack.
        /// </summary>
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.StatusDelta);
        }
    }
}
