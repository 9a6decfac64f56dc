/*
 * Skill data with a turn count, a buff id, marking and target effects, and the combo action types
 * it applies to, given as strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class LockOnComboAction : SkillInfo
    {
        public int AliveTurn;
        public string BuffId;
        public VAHeader MarkingEffectPath;
        public VAHeader TargetEffectPath;
        /// <summary>
        /// Repeated ApplyComboActionType elements fill this list in document order.
        /// </summary>
        [XmlElement("ApplyComboActionType")]
        public List<string> ApplyComboActionTypes;
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.LockOnComboAction);
        }
    }
}
