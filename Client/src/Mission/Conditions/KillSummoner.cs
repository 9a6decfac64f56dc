/*
 * Decides the mission outcome from both summoners' HP whenever turn end becomes available.
 * KillSummoner fails the mission if our summoner is dead and wins it if the enemy's is dead. After
 * the first enemy death, it holds the win until the tutorial monster-death sequence reports its
 * end, then rechecks at once. EndMissionIfSummonerDead makes a single win check when started, one
 * frame late.
 */
using System.Collections;
using System.Collections.Generic;
using Common.Types;
using DynamicInfo;
using UnityEngine;
using Utility;

namespace Mission.Conditions
{
    public class KillSummoner : AbstractCondition
    {
        private bool _wait;
        private bool _monsterDead;

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            stepController.EventHandler.AddHandler(this, Events.EventAttributeType.OnTurnEndAvailable,
                OnTurnEndAvailable);
            stepController.EventHandler.AddHandler(this, Events.EventAttributeType.OnDead, OnDead);
            stepController.EventHandler.AddHandler(this, Events.EventAttributeType.OnTutorial2MonsterDeadEnd,
                OnTutorial2MonsterDeadEnd);
        }

        private void OnDead(Events.EventParamType param)
        {
            var deadParam = param as Events.OnDeadParam;

            // Only the first death on a team other than ours arms the wait. Later deaths are
            // ignored.
            if (deadParam.Team == SingletonMonoBehaviour<MyInfo>.Instance.Team || _monsterDead == true)
                return;

            _monsterDead = true;
            _wait = true;
        }

        private void OnTutorial2MonsterDeadEnd(Events.EventParamType param)
        {
            _wait = false;
            // Reruns the turn-end check with an empty parameter, which that handler never reads.
            OnTurnEndAvailable(new Events.EventParamType());
        }

        private void OnTurnEndAvailable(Events.EventParamType param)
        {
            var myActor = actorContainer.GetSummoner(SingletonMonoBehaviour<MyInfo>.Instance.Team);

            // Our summoner is checked first, so if both summoners are dead the mission ends as a
            // failure.
            if (myActor.Hp <= 0)
            {
                OnStopTurnEnd?.Invoke(true);
                OnEndMission?.Invoke(false);
                return;
            }

            var otherActor = actorContainer.GetSummoner(SingletonMonoBehaviour<MyInfo>.Instance.GetEnemyTeamType());
            if (otherActor == null)
            {
                Debug.LogError("Enemy summoner not found!");
                return;
            }

            if (otherActor.Hp <= 0)
            {
                // While waiting, a dead enemy summoner produces no result. The win then comes
                // through the dead-end event instead.
                if (_wait)
                    return;

                OnStopTurnEnd?.Invoke(true);
                OnEndMission?.Invoke(true);
            }
        }
    }

    public class EndMissionIfSummonerDead : AbstractCondition, IStartableCondition
    {
        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            Type = ConditionType.OnlyFail;
        }

        public IEnumerator Start()
        {
            // Waits one frame before reading the enemy summoner's HP.
            yield return null;

            var otherActor = actorContainer.GetSummoner(SingletonMonoBehaviour<MyInfo>.Instance.GetEnemyTeamType());
            if (otherActor == null)
            {
                Debug.LogError("Enemy summoner not found!");
                yield break;
            }

            if (otherActor.Hp <= 0)
            {
                OnStopTurnEnd?.Invoke(true);
                OnEndMission?.Invoke(true);
            }
        }
    }
}
