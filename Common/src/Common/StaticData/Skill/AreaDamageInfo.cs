/*
 * Plain serializable record of an area's radius, its percent damage for actors and for summoners,
 * and an effect.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class AreaDamageInfo
    {
        public float Radius;
        public float PercentDamageForActor;
        public float PercentDamageForSummoner;
        public VAHeader EffectPath;
    }
}
