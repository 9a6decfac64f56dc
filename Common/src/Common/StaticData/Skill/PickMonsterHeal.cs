/*
 * Skill data with a heal effect and a buff id, registered under union key 34.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class PickMonsterHeal : SkillInfo
    {
        public VAHeader HealEffectPath;
        public string BuffId;
        public override Type GetTooltipType()
        {
            throw new NotImplementedException();
        }
    }
}
