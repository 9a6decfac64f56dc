/*
 * Skill data with a shield area effect and a ShieldAliveTurn count. Its tooltip maps to
 * SkillTooltip.PickShield.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class PickShield : SkillInfo
    {
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.PickShield);
        }

        public VAHeader ShieldAreaEffectPath;
        public int ShieldAliveTurn;
    }
}
