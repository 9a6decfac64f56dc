/*
 * Skill data holding a buff id and a list of monster ids. Its tooltip maps to
 * SkillTooltip.DelayedComboAction.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class DelayedComboAction:SkillInfo
    {
        /// <summary>
        /// Each repeated ExceptedMonsterId element adds one int, with no wrapper element.
        /// </summary>
        [XmlElement("ExceptedMonsterId")]
        public List<int> ExcepedMonsterIds;
        
        public string BuffId;
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.DelayedComboAction);
        }
    }
}
