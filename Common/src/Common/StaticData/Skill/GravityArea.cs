/*
 * Skill data for an area: a turn count, a radius, a damping speed and an effect. It also has flags
 * for attaching to the target and for finishing on death, the same fields PoisonArea declares.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class GravityArea : SkillInfo
    {
        public int AliveTurn;
        public float Radius;
        public float DampingSpeed;
        public VAHeader AreaEffectPath;
        public bool IsAttachTarget;
        public bool IsFinishWhenDead;

        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
