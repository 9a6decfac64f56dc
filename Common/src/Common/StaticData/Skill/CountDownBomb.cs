/*
 * Skill data for a delayed explosion: a DelayTurn count, a radius, countdown and explosion
 * effects, and the explosion's own freeze settings.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class CountDownBomb : SkillInfo
    {
        public int DelayTurn;
        public float Radius;
        public VAHeader CountDownEffectPath;
        public VAHeader ExplosionEffectPath;
        public HitFreezeInfo ExplosionFreezeInfo;

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.CountDownBomb);
        }
    }
}
