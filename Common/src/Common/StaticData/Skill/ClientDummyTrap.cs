/*
 * SkillInfo subtype with no fields of its own. Data can name it through SkillInfo's XML include
 * list and MessagePack union key 26.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("ClientDummyTrap")]
    public class ClientDummyTrap : SkillInfo
    {
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
