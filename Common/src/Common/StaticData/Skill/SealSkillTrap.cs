/*
 * Trap skill data with an AliveTurn count, a SealSkillTurn count and a seal effect on the target.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class SealSkillTrap : SkillInfo
    {
        public int AliveTurn;
        public int SealSkillTurn;
        public VAHeader TargetSealEffectPath;

        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
