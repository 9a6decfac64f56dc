/*
 * Skill data pairing one missile and a turn count with an area damage record. It exposes that
 * record's percent damages through IPercentDamagable.
 */
using System;
using Common.StaticData.Action;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class LockOnMissileWithDamageArea : SkillInfo, IPercentDamagable
    {
        public MissileInfo MissileInfo;
        public int AliveTurn;
        public AreaDamageInfo AreaDamage;
        /// <summary>
        /// Returns 0 when AreaDamage is null; otherwise returns its PercentDamageForActor, so 0.3
        /// in the data gives 0.3.
        /// </summary>
        public float GetPercentDamageForActor()
        {
            return AreaDamage?.PercentDamageForActor ?? 0;
        }

        /// <summary>
        /// Applies the same null-to-0 rule to the summoner percent.
        /// </summary>
        public float GetPercentDamageForSummoner()
        {
            return AreaDamage?.PercentDamageForSummoner ?? 0;
        }

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.LockOnMissileWithDamageArea);
        }
    }
}
