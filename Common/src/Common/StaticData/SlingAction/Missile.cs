/*
 * Sling action data made of a list of MissileInfo entries and an activation cap. Two hit counts
 * are derived from the missiles' splash settings, one for play and one for tooltips.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Common.StaticData.Action;

namespace Common.StaticData.SlingAction
{
    [System.Serializable]
    [XmlType("Missile")]
    public class Missile : SlingActionInfo
    {
        [XmlElement("MissileInfo")]
        public List<MissileInfo> MissileInfos = new List<MissileInfo>();
        public int MaxActivateCount = 1;

        public override int HitCount
        {
            // Each missile counts one hit plus the MaxHitCount of every splash it has. For
            // example, missiles with splashes [2, 3] and [] give (1+5)+(1+0) = 7.
            get { return MissileInfos.Sum(info => 1 + info.SplashInfos.Sum(splashInfo => splashInfo.MaxHitCount)); }
        }

        public override int HitCountUsingTooltip
        {
            get
            {
                if (MissileInfos.Count == 0)
                {
                    return 0;
                }

                // Only the first missile and its first splash count here. The same data gives 2+1
                // = 3, and a first missile with no splashes gives 1.
                var count = MissileInfos[0].SplashInfos.Count;
                if (count == 0)
                {
                    return 1;
                }
                return MissileInfos[0].SplashInfos[0].MaxHitCount + 1;
            }
        }
    }
}
