/*
 * Skill data with a ShieldAliveTurn count and a runtime move object. It is packed as a SkillInfo
 * subtype under union key 18.
 */
using System;
using Common.StaticData.Skill.Projectile;
using Common.Types;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("GiveShield")]
    public class GiveShield:SkillInfo
    {
        public int ShieldAliveTurn;
        /// <summary>
        /// Neither serializer writes this field.
        /// </summary>
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;

        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
