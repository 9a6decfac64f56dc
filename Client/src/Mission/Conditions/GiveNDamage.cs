/*
 * Three conditions tied to hits on the enemy team. Two sum the damage taken through each actor's
 * OnHpChanged, one across every enemy actor present at Init and one on a single enemy chosen by
 * Id. The third hooks OnSkillHit on our monsters and summoner and counts distinct defenders hit by
 * one skill. Actors are captured once in Init, so ones added later are not watched, and Release
 * unhooks the handlers.
 */
using System.Collections.Generic;
using Common.Types;

namespace Mission.Conditions
{
    public class GiveNDamage : AbstractCondition
    {
        /// <summary>
        /// Snapshot of the enemy actors hooked in Init. Release walks it to unhook each one, then
        /// empties it.
        /// </summary>
        private List<ActorBase> _targets = new List<ActorBase>();

        private int _damage;

        public int TargetDamage
        {
            get;
            private set;
        }

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            // Total damage needed, read from the DamageValue parameter.
            TargetDamage = ParamParser.GetInt(param, ConditionParamType.DamageValue);

            _targets.AddRange(actorContainer.GetActors(DynamicInfo.MyInfo.Instance.GetEnemyTeamType()));

            for (var i = 0; i < _targets.Count; i++) _targets[i].OnHpChanged += OnEnemyHpChanged;
        }

        public override void Release()
        {
            base.Release();

            for (var i = 0; i < _targets.Count; i++)
                if (_targets[i] != null)
                    _targets[i].OnHpChanged -= OnEnemyHpChanged;

            _targets.Clear();
        }

        private void OnEnemyHpChanged(ActorBase changedActor, int originHp, int delta, ChangeHpReason reason)
        {
            // Healing and other positive changes are skipped. A zero delta passes through and adds
            // nothing.
            if (delta > 0)
                return;

            // Damage arrives as a negative delta, so negating it adds a positive amount. With a
            // target of 100, hits of -30, -50 and -40 give totals of 30, 80 and 120, clearing on
            // the third. Any further damage keeps the total at or above the target and fires the
            // clear again.
            _damage += -delta;

            if (_damage >= TargetDamage)
                OnClearCondition?.Invoke(this);
        }
    }

    public class GiveNDamageToTarget : AbstractCondition
    {
        private int _damage;
        private ActorBase _target;

        public int TargetId
        {
            get;
            private set;
        }

        public int TargetDamage
        {
            get;
            private set;
        }

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            TargetId = ParamParser.GetInt(param, ConditionParamType.TargetIndex);
            TargetDamage = ParamParser.GetInt(param, ConditionParamType.DamageValue);

            var list = actorContainer.GetActors(DynamicInfo.MyInfo.Instance.GetEnemyTeamType());
            // The Id comes from the TargetIndex parameter and is matched only among enemy-team
            // actors.
            _target = list.Find(enemy => enemy.Id == TargetId);

            // With no match, the handler is never attached and this condition cannot clear.
            // Release then skips the unhook.
            if (_target == null)
            {
                UnityEngine.Debug.LogError($"Target not found, Id : {TargetId}");
                return;
            }

            _target.OnHpChanged += OnEnemyHpChanged;
        }

        public override void Release()
        {
            base.Release();

            if (_target != null)
                _target.OnHpChanged -= OnEnemyHpChanged;
        }

        private void OnEnemyHpChanged(ActorBase changedActor, int originHp, int delta, ChangeHpReason reason)
        {
            if (delta > 0)
                return;

            _damage += -delta;

            if (_damage >= TargetDamage)
                OnClearCondition?.Invoke(this);
        }
    }

    public class HitNTargetsBySkill : AbstractCondition
    {
        private List<Actor> _attackers = new List<Actor>();
        private List<ActorBase> _targets = new List<ActorBase>();

        public int SkillId
        {
            get;
            private set;
        }

        public int HitCount
        {
            get;
            private set;
        }

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            // The skill Id is read from the TargetIndex parameter and the number of distinct
            // defenders from StepChange.
            SkillId = ParamParser.GetInt(param, ConditionParamType.TargetIndex);
            HitCount = ParamParser.GetInt(param, ConditionParamType.StepChange);

            var team = DynamicInfo.MyInfo.Instance.Team;
            _attackers.AddRange(actorContainer.GetMonsters(team));
            // Our summoner is watched as well when the container has one.
            if (actorContainer.GetSummoner(team) != null)
                _attackers.Add(actorContainer.GetSummoner(team));

            for (var i = 0; i < _attackers.Count; i++) _attackers[i].OnSkillHit += OnSkillHit;
        }

        public override void Release()
        {
            base.Release();

            for (var i = 0; i < _attackers.Count; i++)
                if (_attackers[i] != null)
                    _attackers[i].OnSkillHit -= OnSkillHit;

            _attackers.Clear();
        }

        private void OnSkillHit(Actor attacker, ActorBase defender, int skillId)
        {
            // Each defender counts once, so hitting the same actor twice with the skill does not
            // advance the count.
            if (skillId != SkillId || _targets.Contains(defender))
                return;

            _targets.Add(defender);

            HitCount--;

            // Clears only on reaching exactly zero. For example, with HitCount 2, hits on A, A, B
            // give counts 1, 1, 0 and clear on B.
            if (HitCount == 0)
                OnClearCondition?.Invoke(this);
        }
    }
}
