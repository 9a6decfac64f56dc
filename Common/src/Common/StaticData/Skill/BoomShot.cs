/*
 * Skill data for an explosion of a set radius. It carries explosion and marking effects, its own
 * freeze settings, a fixed-target flag and push settings.
 */
using System;
using Common.StaticData.Action;
using Common.StaticData.Skill.Projectile;
using Common.Types;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("BoomShot")]
    public class BoomShot : SkillInfo
    {
        public float Radius;
        public VAHeader ExplosionEffectPath;
        public VAHeader MarkingEffectPath;
        public HitFreezeInfo ExplosionFreezeInfo;
        public bool IsFixedTarget;
        /// <summary>
        /// Runtime move object. Both XML and MessagePack skip it, so it never travels with the
        /// stored data.
        /// </summary>
        [XmlIgnore, MessagePack.IgnoreMember]
        public IProjectileMove ActiveMoveObject;
        /// <summary>
        /// Created up front, so every new BoomShot starts with a non-null PushInfo.
        /// </summary>
        public PushInfo PushInfo = new PushInfo();

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.BoomShot);
        }
    }
}
