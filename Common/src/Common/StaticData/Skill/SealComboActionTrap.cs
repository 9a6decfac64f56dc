/*
 * Trap skill data with an AliveTurn count, a SealComboTurn count and an effect for the sealed
 * target.
 */
using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("SealComboActionTrap")]
    public class SealComboActionTrap : SkillInfo
    {
        public int AliveTurn;
        public int SealComboTurn;
        public VAHeader TargetSealEffectPath;
        
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
