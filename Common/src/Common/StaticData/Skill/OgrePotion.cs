/*
 * Skill data with a buff id, a buff effect and a runtime move object.
 */
using System;
using Common.StaticData.Skill.Projectile;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("OgrePotion")]
    public class OgrePotion : SkillInfo
    {
        public string BuffId;
        public VAHeader BuffEffectPath;
        /// <summary>
        /// Runtime state only; it is left out of both XML and MessagePack output.
        /// </summary>
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
