/*
 * Skill data that adds a buff id and a target effect to SkillInfo. Its tooltip maps to
 * SkillTooltip.KillStack.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class KillStack : SkillInfo
    {
        public string BuffId;
        public VAHeader TargetEffect;

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.KillStack);
        }
    }
}
