/*
 * Plays the first mission from the loaded static data inside an Arena and follows its step list
 * from the opening NPC line to success. Input is force-blocked while the NPC speaks. Steps then
 * advance as the test posts events and applies damage to actors fetched by serial. Turn end
 * becomes available at the combo step and is withdrawn once the mission ends.
 */
using Common.StaticInfo;
using Common.Types;
using Events;
using Example;
using UnityEngine;
using UI2.Tutorial;
using Xunit;
using static Tests.Arena;

namespace Tests
{
    public class MissionTests
    {
        private const int MyMonster = 2, EnemySummoner = 11, EnemyMonster = 12, EnemyMonster2 = 13;

        [Fact]
        public void TheShippedFirstMissionRunsToItsEnd()
        {
            StaticInfoManager.Instance.Init(StaticDataTests.Shipped, isReload: true);
            var arena = new Arena(StaticInfoManager.Instance.MissionInfos[1]);
            Assert.True(Input.UIRaycaster.Instance.ForceBlock);
            EngineLoop.Advance(2.5f);
            Assert.Contains("Npc: Sling your monsters into the enemy.", Editor.Screen());
            // The NPC's next button is found beside the tutorial message, under the same parent.
            Editor.Tap(GameObject.FindObjectOfType<TutorialMessage>().transform.parent.Find("NpcMessage/NpcNext").GetComponent<UnityEngine.UI.Button>());
            EngineLoop.Advance(3.5f);
            Assert.Equal(1, arena.Steps.CurrentStepIndex);

            EngineLoop.Advance(1f);
            Assert.Contains("Mission: Hit an enemy with a sling", Editor.Screen());
            Post(EventAttributeType.OnShot);
            // A sling hit on an enemy monster, after OnShot, completes step 1 and moves to step 2.
            arena.Get(EnemyMonster).Damage(arena.Get(MyMonster), 30, AttackType.Sling);
            Assert.Equal(2, arena.Steps.CurrentStepIndex);
            Assert.False(arena.Steps.TurnEndAvailable);

            // Two combo activations on consecutive serials, followed by combo damage, move the
            // steps from 2 to 4 in one go.
            Post(EventAttributeType.OnComboActionActivate, new OnComboActionActivateParam { Serial = MyMonster });
            Post(EventAttributeType.OnComboActionActivate, new OnComboActionActivateParam { Serial = MyMonster + 1 });
            arena.Get(EnemyMonster2).Damage(arena.Get(MyMonster), 100, AttackType.Combo);
            Assert.Equal(4, arena.Steps.CurrentStepIndex);
            Assert.True(arena.Steps.TurnEndAvailable);

            // Taking 500 hp off the enemy summoner and then posting turn-end-available ends the
            // mission as a success.
            arena.Get(EnemySummoner).ChangeHp(-500, ChangeHpReason.Damage);
            Post(EventAttributeType.OnTurnEndAvailable);
            Assert.True(arena.Steps.IsEnd);
            Assert.True(arena.Steps.IsSuccess);
            Assert.False(arena.Steps.TurnEndAvailable);
        }
    }
}
