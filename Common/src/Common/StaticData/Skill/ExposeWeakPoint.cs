/*
 * Skill data with an effect on the attacker's body, an effect at the weak point, and a
 * Logic.Vector3 offset.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("ExposeWeakPoint")]
    public class ExposeWeakPoint : SkillInfo
    {
        public VAHeader AttackerBodyEffectPath;
        public VAHeader WeakpointEffectPath;
        public Logic.Vector3 Offset;

        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
