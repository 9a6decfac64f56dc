/*
 * Skill data for a locked-on laser: a marking effect, a hit interval and hit cap, a radius, a
 * length, a beam effect and push settings.
 */
using System;
using Common.StaticData.Action;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("LockOnLaser")]
    public class LockOnLaser : SkillInfo
    {
        public VAHeader MarkingEffectPath;
        public float HitInterval;
        public float MaxHitCount;
        public float Radius;
        public float Length;
        public VAHeader EffectPath;
        /// <summary>
        /// Initialized, so every new LockOnLaser starts with a PushInfo instance.
        /// </summary>
        public PushInfo PushInfo = new PushInfo();
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.LockOnLaser);
        }
    }
}
