/*
 * Skill data that adds only an AliveTurn count and a summoner effect to the shared SkillInfo
 * fields. It is listed under MessagePack union key 11.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("ElementSkillDamageRate")]
    public class ElementSkillDamageRate : SkillInfo
    {
        public int AliveTurn;
        public VAHeader SummonerEffectPath;
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
