using System;
using Common.StaticData.Skill.Projectile;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    /// <summary>
    /// Potion skill thrown as a projectile, with no further data.
    /// </summary>
    [Serializable]
    [XmlType("TrollPotion")]
    public class TrollPotion : SkillInfo
    {
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;
        
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
