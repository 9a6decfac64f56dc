/*
 * Runs a mission's steps in order. StartStep creates each condition by name, calls Init on it and
 * starts the startable ones as coroutines, and the callbacks wired in CreateCondition carry their
 * reports back. When CheckStep finds a step satisfied, it releases it and starts the next step or
 * ends the mission as a success. Conditions can also end the mission or restart it at any step,
 * and callbacks from conditions that are no longer current are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.StaticData.Mission;
using Events;
using Mission.Conditions;
using UnityEngine;

namespace Mission
{
    /// <summary>
    /// Runs the steps of a mission in order. Each step's conditions are made from their names,
    /// set up, and the startable ones run as coroutines; the step clears once every condition
    /// that is not OnlyFail has cleared and every flagable one has its Flag up.
    /// </summary>
    public class StepController : MonoBehaviour
    {
        /// <summary>
        /// Holds only the current step's conditions; membership here is how callbacks tell a live
        /// condition from a released one.
        /// </summary>
        private readonly List<AbstractCondition> _conditions = new List<AbstractCondition>();
        private readonly List<AbstractCondition> _clearedConditions = new List<AbstractCondition>();
        private readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private MissionInfo _missionInfo;
        private ActorContainer _actorContainer;
        private bool _isStepStarting;
        /// <summary>
        /// Set when a check is requested during StartStep, so it runs once setup has finished
        /// rather than mid-initialisation.
        /// </summary>
        private bool _isCheckPending;
        /// <summary>
        /// Any condition's OnStopTurnEnd writes this without the membership check, the last call
        /// wins, and ReleaseStep does not reset it.
        /// </summary>
        private bool _isTurnEndStopped;

        public event Action<bool> OnEndMission;

        public Events.EventHandler EventHandler
        {
            get;
            private set;
        }

        public int CurrentStepIndex
        {
            get;
            private set;
        }

        public int StepCount
        {
            get { return _missionInfo.Steps.Count; }
        }

        public bool TurnEndAvailable
        {
            get { return !_isTurnEndStopped; }
        }

        public bool IsEnd
        {
            get;
            private set;
        }

        public bool IsSuccess
        {
            get;
            private set;
        }

        private void Awake()
        {
            // AbstractCondition.Release removes a condition's handlers from this handler by owner.
            EventHandler = new Events.EventHandler();
            EventSystem.Instance.Register(EventHandler);
        }

        private void OnDestroy()
        {
            EventSystem.Instance.Unregister(EventHandler);
        }

        public void Run(MissionInfo missionInfo, ActorContainer actorContainer)
        {
            _missionInfo = missionInfo;
            _actorContainer = actorContainer;
            StartStep(0);
        }

        private void StartStep(int index)
        {
            CurrentStepIndex = index;
            // Conditions and infos are paired by position, so the i-th condition gets the i-th
            // info's Params.
            var infos = _missionInfo.Steps[index].Conditions;
            foreach (var info in infos)
                _conditions.Add(CreateCondition(info.Name));

            _isStepStarting = true;
            // The copy and the Contains test stop initialising at the first condition that an
            // earlier Init removed by ending or resetting the mission.
            var conditions = _conditions.ToList();
            for (var i = 0; i < conditions.Count && _conditions.Contains(conditions[i]); i++)
                conditions[i].Init(infos[i].Params, this, _actorContainer);

            foreach (var startable in conditions.OfType<IStartableCondition>())
            {
                // Startable conditions removed by an Init that ended or reset the mission are not
                // started.
                if (_conditions.Contains((AbstractCondition)startable))
                    _coroutines.Add(StartCoroutine(startable.Start()));
            }
            _isStepStarting = false;

            if (_isCheckPending)
                CheckStep();
        }

        private AbstractCondition CreateCondition(string name)
        {
            // The name must be a class in Mission.Conditions in this assembly with a public
            // parameterless constructor; otherwise GetType or CreateInstance throws.
            var type = typeof(AbstractCondition).Assembly.GetType("Mission.Conditions." + name, true);
            var condition = (AbstractCondition)Activator.CreateInstance(type);
            condition.OnClearCondition = cleared =>
            {
                if (!_conditions.Contains(condition))
                    return;
                if (!_clearedConditions.Contains(condition))
                    _clearedConditions.Add(condition);
                CheckStep();
            };
            condition.OnStopTurnEnd = stop => _isTurnEndStopped = stop;
            condition.OnEndMission = success =>
            {
                if (_conditions.Contains(condition))
                    EndMission(success);
            };
            condition.OnResetMission = stepIndex =>
            {
                if (!_conditions.Contains(condition))
                    return;
                ReleaseStep();
                StartStep(stepIndex);
            };

            var flagable = condition as IFlagableCondition;
            if (flagable != null)
                flagable.OnFlag = () =>
                {
                    if (_conditions.Contains(condition))
                        CheckStep();
                };
            return condition;
        }

        private void CheckStep()
        {
            if (IsEnd)
                return;
            if (_isStepStarting)
            {
                _isCheckPending = true;
                return;
            }
            _isCheckPending = false;

            // Example: with a Normal condition A, an OnlyFail condition B and a flagable C, the
            // step clears once A has reported clear and C.Flag is true; B never matters.
            var isClear = _conditions.All(condition => condition is IFlagableCondition
                ? ((IFlagableCondition)condition).Flag
                : condition.Type == ConditionType.OnlyFail || _clearedConditions.Contains(condition));
            if (!isClear)
                return;

            // Iterating a copy lets OnClearStep calls change _conditions without breaking the
            // loop.
            foreach (var condition in _conditions.ToList())
                condition.OnClearStep();
            ReleaseStep();

            // With 3 steps, clearing index 1 starts index 2, and clearing index 2 ends the mission
            // as a success.
            if (CurrentStepIndex + 1 < _missionInfo.Steps.Count)
                StartStep(CurrentStepIndex + 1);
            else
                EndMission(true);
        }

        private void ReleaseStep()
        {
            // Coroutines are stopped before Release, so no started condition keeps running after
            // its handlers are removed.
            foreach (var coroutine in _coroutines)
                StopCoroutine(coroutine);
            foreach (var condition in _conditions)
                condition.Release();
            _coroutines.Clear();
            _conditions.Clear();
            _clearedConditions.Clear();
            _isCheckPending = false;
        }

        private void EndMission(bool isSuccess)
        {
            ReleaseStep();
            IsEnd = true;
            IsSuccess = isSuccess;
            OnEndMission?.Invoke(isSuccess);
        }
    }
}
