/*
 * Skill data for an alchemist-style attack: a parabolic missile, an AliveTurn count, a radius, a
 * buff id and an area effect. It is registered in SkillInfo's XML include list and its MessagePack
 * union list.
 */
using System;
using Common.StaticData.Action;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("AlchemistSkill")]
    public class AlchemistSkill : SkillInfo
    {
        public ParabolicMissileInfo ParabolicMissile;
        public int AliveTurn;
        public float Radius;
        public string BuffId;
        
        public VAHeader AreaEffectPath;

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.AlchemistSkill);
        }
    }
}
