/*
 * Skill data for a size change. It holds a turn count and a defense size, pushing settings and two
 * move ids. It also holds a model scale for each of small, medium and large, a buff id, freeze
 * settings, an override hit effect, and effects for freezing and for growing or shrinking.
 */
using System;
using Common.StaticData.Actor;
using Common.Types;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("ChangeSize")]
    public class ChangeSize : SkillInfo
    {
        public int AliveTurn;
        public float DefenseSize;
        
        /// <summary>
        /// The field and its type are spelled differently; XML elements follow the field name
        /// PushingInfo.
        /// </summary>
        public PusingInfo PushingInfo;
        public int ParabolicMoveId;
        public int SlingMoveId;

        public float SmallModelScale;
        public float MediumModelScale;
        public float LargeModelScale;
        
        public string BuffId;

        public HitFreezeInfo ChangeSizeFreezeInfo;
        public VAHeader OverrideDefenderHitEffectPath;
        
        public VAHeader FreezeEffect;
        public VAHeader SizeUpEffect;
        public VAHeader SizeDownEffect;
        public bool IsSelfSealCombo;
        
        public override Type GetTooltipType()
        {
            return typeof (SkillTooltip.ChangeSize);
        }
    }
}
