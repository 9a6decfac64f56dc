/*
 * Skill data holding a list of LaserInfo entries, each read from a repeated LaserInfo element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Common.StaticData.Action;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("MultiLockOnLaser")]
    public class MultiLockOnLaser : SkillInfo
    {
        /// <summary>
        /// Starts as an empty list, so a new instance can be iterated before any data is read.
        /// </summary>
        [XmlElement("LaserInfo")]
        public List<LaserInfo> LaserInfos = new List<LaserInfo>();
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.MultiLockOnLaser);
        }
    }
}
