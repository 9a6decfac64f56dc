/*
 * Skill data holding an AliveTurn count, a buff id and a ShieldAliveTurn count. Unlike
 * CounterAction, it carries no projectile count or runtime move object.
 */
using System;
using Common.StaticData.Skill.Projectile;
using System.Xml.Serialization;

namespace Common.StaticData.Skill
{
    [Serializable]
    [XmlType("MonsterCounterAction")]
    public class MonsterCounterAction : SkillInfo
    {
        public int AliveTurn;
        public string BuffId;
        public int ShieldAliveTurn;
        
        
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
