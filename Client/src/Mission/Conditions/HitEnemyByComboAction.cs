/*
 * Two one-shot conditions that clear the first time any enemy actor present at Init is damaged by
 * a given attack type, combo or sling. Each hooks OnDamaged on every enemy. Before firing the
 * clear, the handler unhooks from all of them and empties its list, so later hits cannot clear it
 * a second time.
 */
using System.Collections.Generic;
using Common.Types;
using DynamicInfo;
using UnityEngine;
using Utility;

namespace Mission.Conditions
{
    public class HitEnemyByComboAction : AbstractCondition
    {
        private List<ActorBase> _targets = new List<ActorBase>();

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            _targets.AddRange(actorContainer.GetActors(SingletonMonoBehaviour<MyInfo>.Instance.GetEnemyTeamType()));

            for (var i = 0; i < _targets.Count; i++) _targets[i].OnDamaged += OnEnemyDamaged;
        }

        private void OnEnemyDamaged(Actor attacker, ActorBase defender, AttackType type)
        {
            // Damage of any other attack type leaves the hooks in place and keeps waiting.
            if (type != AttackType.Combo)
                return;

            // A qualifying hit on any one enemy removes the hooks from every target, not just from
            // the defender.
            for (var i = 0; i < _targets.Count; i++)
                if (_targets[i] != null)
                    _targets[i].OnDamaged -= OnEnemyDamaged;

            _targets.Clear();
            OnClearCondition?.Invoke(this);
        }
    }

    public class HitEnemyBySlingAction : AbstractCondition
    {
        private List<ActorBase> _targets = new List<ActorBase>();

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            _targets.AddRange(actorContainer.GetActors(SingletonMonoBehaviour<MyInfo>.Instance.GetEnemyTeamType()));

            for (var i = 0; i < _targets.Count; i++) _targets[i].OnDamaged += OnEnemyDamaged;
        }

        private void OnEnemyDamaged(Actor attacker, ActorBase defender, AttackType type)
        {
            // Same as the combo variant, but only a Sling attack counts.
            if (type != AttackType.Sling)
                return;

            for (var i = 0; i < _targets.Count; i++)
                if (_targets[i] != null)
                    _targets[i].OnDamaged -= OnEnemyDamaged;

            _targets.Clear();
            OnClearCondition?.Invoke(this);
        }
    }
}
