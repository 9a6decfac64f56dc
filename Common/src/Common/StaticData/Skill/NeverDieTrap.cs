/*
 * Trap skill data with an AliveTurn count and an effect shown on the monster.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class NeverDieTrap : SkillInfo
    {
        public int AliveTurn;
        public VAHeader MonsterEffectPath;
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
