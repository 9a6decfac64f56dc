/*
 * Skill data with an activation turn count, a target effect and one missile.
 */
using System;
using Common.StaticData.Action;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("PiratesSkill")]
    public class PiratesSkill : SkillInfo
    {
        /// <summary>
        /// Defaults to 1 when the data does not set it.
        /// </summary>
        public int ActivateTurnCount = 1;
        public VAHeader TargetEffect;
        public MissileInfo MissileInfo;

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.PiratesSkill);
        }
    }
}
