/*
 * Skill data for sealing combo actions: a turn count, damage, a single-target flag and a radius.
 * It also holds the number of sealed turns and marking and area effects.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("SealComboAction")]
    public class SealComboAction : SkillInfo
    {
        public int AliveTurn;
        public float Damage;
        public bool IsSingleTarget;
        public float Radius;
        public int SealedTurn;
        public VAHeader MarkingEffectPath;
        public VAHeader AreaEffectPath;
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.SealComboAction);
        }
    }
}
