using System;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    /// <summary>
    /// Rod that is placed and strikes up to MaxHitCount times within AliveTurn turns.
    /// </summary>
    [Serializable]
    [XmlType("LightningRod")]
    public class LightningRod : SkillInfo
    {
        public int AliveTurn; //스킬 지속 턴
        public int MaxHitCount; // 지속시간 동안 최대 타격 횟수
        public float AttackDelayTime; // 설치 후 최초 공격 딜레이 시간
        public VAHeader TargetEffectPath; //설치 지정된 타겟 이펙트
        public VAHeader AttackEffectPath; //히트 이펙트(몬스터)
        
        public override Type GetTooltipType()
        {
            return typeof(SkillTooltip.LightningRod);
        }
    }
}
