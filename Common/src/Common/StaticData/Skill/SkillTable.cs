/*
 * Adds a monster value and a summoner value to the keys of SkillParamKeyTable.
 */
using Common.Types;

namespace Common.StaticData.Skill
{
    public class SkillTable : SkillParamKeyTable
    {
        public float MonsterValue;
        public float SummonerValue;
    }
}
