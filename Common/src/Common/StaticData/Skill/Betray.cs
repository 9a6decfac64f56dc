/*
 * Skill data that adds only an AliveTurn count and a buff id to SkillInfo. Its tooltip maps to
 * SkillTooltip.Betray.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class Betray : SkillInfo
    {
        public int AliveTurn;
        public string BuffId;
        
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.Betray);
        }
    }
}
