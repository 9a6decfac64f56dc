using System;
using Common.Types;
using UnityEngine;

/// <summary>
/// Anything on the battlefield with HP: it raises OnHpChanged when its HP changes and OnDamaged
/// when it is hit.
/// </summary>
public class ActorBase : MonoBehaviour
{
    public int Serial;
    public int Id;
    public TeamType Team;
    public int Hp;

    public event Action<Actor, ActorBase, AttackType> OnDamaged;
    public event Action<ActorBase, int, int, ChangeHpReason> OnHpChanged;

    public void ChangeHp(int delta, ChangeHpReason reason)
    {
        var originHp = Hp;
        Hp += delta;
        OnHpChanged?.Invoke(this, originHp, delta, reason);
    }

    public void Damage(Actor attacker, int damage, AttackType type)
    {
        OnDamaged?.Invoke(attacker, this, type);
        ChangeHp(-damage, ChangeHpReason.Damage);
    }
}
