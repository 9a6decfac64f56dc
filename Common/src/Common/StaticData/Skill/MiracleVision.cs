/*
 * Skill data that adds a MaxBoundCount cap and a buff id to SkillInfo.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class MiracleVision : SkillInfo
    {
        public int MaxBoundCount;
        public string BuffId;

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.MiracleVision);
        }
    }
}
