/*
 * Skill data with an AliveTurn count, an effect for HP recovery and an effect on the target.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class HpDrain : SkillInfo
    {
        public int AliveTurn;
        public VAHeader HpRecoverEffectPath;
        public VAHeader TargetEffectPath;

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.HpDrain);
        }
    }
}
