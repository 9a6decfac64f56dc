using System;
using Common.Types;

/// <summary>
/// A monster or a summoner: it can use skills, and raises OnSkillHit for each target its skill
/// hits.
/// </summary>
public class Actor : ActorBase
{
    public bool IsSummoner;

    public event Action<Actor, ActorBase, int> OnSkillHit;

    public void SkillHit(ActorBase defender, int skillId, int damage)
    {
        OnSkillHit?.Invoke(this, defender, skillId);
        defender.Damage(this, damage, AttackType.Skill);
    }
}
