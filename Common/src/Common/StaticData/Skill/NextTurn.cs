/*
 * SkillInfo subtype with no fields of its own, registered under MessagePack union key 5.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("NextTurn")]
    public class NextTurn : SkillInfo
    {
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
