/*
 * Skill data for a lingering area: a turn count, a radius, a damping speed and an effect. It also
 * has flags for attaching to the target and for finishing when it dies.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("PoisonArea")]
    public class PoisonArea : SkillInfo
    {
        public int AliveTurn;
        public float Radius;
        public float DampingSpeed;
        public VAHeader AreaEffectPath;
        public bool IsAttachTarget;
        public bool IsFinishWhenDead;

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.PoisonArea);
        }
    }
}
