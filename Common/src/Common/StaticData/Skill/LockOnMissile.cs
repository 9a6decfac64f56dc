/*
 * Skill data made of a list of MissileInfo entries. Each entry is read from a repeated MissileInfo
 * XML element with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Common.StaticData.Action;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class LockOnMissile : SkillInfo
    {
        [XmlElement("MissileInfo")]
        public List<MissileInfo> MissileInfos;

        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.LockOnMissile);
        }
    }
}
