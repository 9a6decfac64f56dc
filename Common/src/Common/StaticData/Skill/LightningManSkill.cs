/*
 * Skill data with a damage-penalty buff id and move and hit-damping rates for each of three size
 * classes. It also holds a normal damage rate added on hit and damage rates keyed by hit count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class LightningManSkill : SkillInfo
    {
        public string DamagePenaltyBuffId;// 전기내보내기, 전기흡수 디버프
        public MoveRateInfo SmallMoveRateInfo;
        public MoveRateInfo MediumMoveRateInfo;
        public MoveRateInfo LargeMoveRateInfo;
        public float AddNormalDamageRateWhenHit;// 맞을때, 때리고 회복 되는 기절력
        /// <summary>
        /// Each repeated HitCountDamageRate element adds one DamageInfo.HitCountDamageRate, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("HitCountDamageRate")]
        public List<DamageInfo.HitCountDamageRate> HitCountDamageRates;// 타격 히트카운트별 데미지 비율

        /// <summary>
        /// Per-size record; SmallMoveRateInfo, MediumMoveRateInfo and LargeMoveRateInfo each hold
        /// one.
        /// </summary>
        [Serializable]
        public class MoveRateInfo
        {
            public float MoveSpeedRate;
            public float HitDampingRate;
        }

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.LightningManSkill);
        }
    }
}
