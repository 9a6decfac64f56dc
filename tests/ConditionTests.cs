/*
 * Checks how tutorial mission conditions move the StepController. Each test builds arenas from
 * condition lines, then posts events, changes actor hp or advances the engine clock. The asserts
 * read the step index, end and success, turn-end availability, forced input blocking and what
 * Editor.Screen shows. Each new Arena destroys the previous world, so a test can build several in
 * turn. Last is a closing step that shows a message.
 */
using Common.Types;
using Events;
using Example;
using UnityEngine;
using Xunit;
using static Tests.Arena;

namespace Tests
{
    public class ConditionTests
    {
        private const int MySummoner = 1, MyMonster = 2, EnemySummoner = 11, EnemyMonster = 12, EnemyMonster2 = 13;
        private static readonly string[] Last = { "ShowMissionMessage LocalKey=Done" };

        [Fact]
        public void OnlyFailNeverClearsAStepAndAFlagCountsOnlyWhileUp()
        {
            var arena = new Arena(new[] { "WaitForTurnEndAvailable", "HitEnemyBySlingAction", "StopTurnEndWhenClear" }, Last);
            Post(EventAttributeType.OnTurnEndAvailable);
            Assert.Equal(0, arena.Steps.CurrentStepIndex);

            arena.Get(EnemyMonster).Damage(arena.Get(MyMonster), 10, AttackType.Combo);
            arena.Get(EnemyMonster).Damage(arena.Get(MyMonster), 10, AttackType.Sling);
            Assert.Equal(0, arena.Steps.CurrentStepIndex);

            Post(EventAttributeType.OnTurnEndAvailable);
            // Step 0 holds through both Damage calls and clears only on the second
            // OnTurnEndAvailable, after which turn end is off.
            Assert.Equal(1, arena.Steps.CurrentStepIndex);
            Assert.False(arena.Steps.TurnEndAvailable);

            Post(EventAttributeType.OnTurnEndAvailable);
            // After another OnTurnEndAvailable and a second of frames, the closing step's message
            // is on screen and the mission has not ended.
            EngineLoop.Advance(1f);
            Assert.False(arena.Steps.IsEnd);
            Assert.Contains("Mission: Done", Editor.Screen());
        }

        [Fact]
        public void TurnBudgetsAndADeadSummonerFailTheMission()
        {
            var arena = new Arena(new[] { "ClearInNTurn StepChange=2", "KillSummoner" });
            // StepChange=2 is a two-turn budget counted on OnTurnEndAvailable: the second post
            // ends the mission as a failure.
            Post(EventAttributeType.OnTurnEndAvailable);
            Assert.False(arena.Steps.IsEnd);
            Post(EventAttributeType.OnTurnEndAvailable);
            Assert.True(arena.Steps.IsEnd);
            Assert.False(arena.Steps.IsSuccess);

            arena = new Arena(new[] { "KillSummoner" });
            // The mission fails when MySummoner loses 1000 hp even though EnemySummoner lost 500,
            // and turn end stays off.
            arena.Get(MySummoner).ChangeHp(-1000, ChangeHpReason.Damage);
            arena.Get(EnemySummoner).ChangeHp(-500, ChangeHpReason.Damage);
            Post(EventAttributeType.OnTurnEndAvailable);
            Assert.True(arena.Steps.IsEnd);
            Assert.False(arena.Steps.IsSuccess);
            Assert.False(arena.Steps.TurnEndAvailable);
        }

        [Fact]
        public void TurnBudgetsResetToTheirStepOrTheNamedOne()
        {
            var arena = new Arena(new[] { "ProcessTurnEnd" }, new[] { "ClearInNTurnOrReset StepChange=1", "ActivateNComboAction StepChange=2" });
            Assert.Equal(1, arena.Steps.CurrentStepIndex);
            Post(EventAttributeType.OnComboActionActivate, new OnComboActionActivateParam { Serial = MyMonster });
            Post(EventAttributeType.OnChangeTurn);
            Post(EventAttributeType.OnComboActionActivate, new OnComboActionActivateParam { Serial = MyMonster });
            // The combo before OnChangeTurn is dropped when the one-turn budget restarts step 1.
            // Had it counted, the combo after the turn change would have made two and cleared the
            // step here.
            Assert.Equal(1, arena.Steps.CurrentStepIndex);
            Post(EventAttributeType.OnComboActionActivate, new OnComboActionActivateParam { Serial = MyMonster });
            Assert.True(arena.Steps.IsEnd);

            arena = new Arena(new[] { "ProcessTurnEnd" }, new[] { "ClearInNTurnOrReset StepChange=1 Reset=0" }, Last);
            // Reset=0 sends the mission back to step 0, whose ProcessTurnEnd clears at once, so
            // step 1 is current again.
            Post(EventAttributeType.OnChangeTurn);
            Assert.Equal(1, arena.Steps.CurrentStepIndex);
            Assert.False(arena.Steps.IsEnd);
        }

        [Fact]
        public void TurnEndIsStoppedAndLetGo()
        {
            var arena = new Arena(new[] { "StopTurnEnd", "BlockShotInput TrueFalse=true" }, new[] { "WaitForChangeTurnIfTurnEndStopped" }, Last);
            // StopTurnEnd and BlockShotInput clear step 0 at once, and step 1 then waits for
            // OnChangeTurn.
            Assert.False(arena.Steps.TurnEndAvailable);
            Assert.True(Input.UIRaycaster.Instance.ForceBlock);
            Assert.Equal(1, arena.Steps.CurrentStepIndex);
            Post(EventAttributeType.OnChangeTurn);
            Assert.Equal(2, arena.Steps.CurrentStepIndex);

            arena = new Arena(new[] { "StopTurnEnd", "ProcessTurnEnd", "ProcessTurnEndWhenClear" }, new[] { "WaitForChangeTurnIfTurnEndStopped" }, Last);
            // With ProcessTurnEnd after StopTurnEnd, turn end is back on and step 1 clears without
            // OnChangeTurn.
            Assert.True(arena.Steps.TurnEndAvailable);
            Assert.Equal(2, arena.Steps.CurrentStepIndex);
        }

        [Fact]
        public void CountsClearOnlyAtExactlyZeroFromOurSideAndOncePerTarget()
        {
            var arena = new Arena(new[] { "ActivateNComboAction StepChange=0", "ActivateNSlingAction StepChange=1" }, Last);
            Post(EventAttributeType.OnSlingActionActivate, new OnSlingActionActivateParam { Serial = EnemyMonster });
            Post(EventAttributeType.OnSlingActionActivate, new OnSlingActionActivateParam { Serial = 99 });
            Post(EventAttributeType.OnComboActionActivate, new OnComboActionActivateParam { Serial = MyMonster });
            Post(EventAttributeType.OnSlingActionActivate, new OnSlingActionActivateParam { Serial = MyMonster });
            // None of these posts clears step 0, whose combo count is 0 and sling count 1.
            Assert.Equal(0, arena.Steps.CurrentStepIndex);

            arena = new Arena(new[] { "HitNTargetsBySkill TargetIndex=1001 StepChange=2" }, Last);
            arena.Get(MySummoner).SkillHit(arena.Get(EnemyMonster), 1001, 10);
            arena.Get(MyMonster).SkillHit(arena.Get(EnemyMonster), 1001, 10);
            arena.Get(MyMonster).SkillHit(arena.Get(EnemyMonster2), 1002, 10);
            // The repeat 1001 hit is on the same EnemyMonster and the third uses skill 1002, so at
            // most one target has counted. The hit on EnemySummoner makes two.
            Assert.Equal(0, arena.Steps.CurrentStepIndex);
            arena.Get(MyMonster).SkillHit(arena.Get(EnemySummoner), 1001, 10);
            Assert.Equal(1, arena.Steps.CurrentStepIndex);
        }

        [Fact]
        public void DamageCountsOnlyHitsOnTheEnemiesWatched()
        {
            var arena = new Arena(new[] { "GiveNDamage DamageValue=100" }, new[] { "GiveNDamageToTarget TargetIndex=201 DamageValue=50" }, Last);
            arena.Get(MyMonster).ChangeHp(-200, ChangeHpReason.Damage);
            arena.Get(EnemyMonster).ChangeHp(-60, ChangeHpReason.Damage);
            arena.Get(EnemyMonster).ChangeHp(40, ChangeHpReason.Heal);
            // MyMonster's 200 does not count and the heal is not taken off: 60 + 40 reaches
            // DamageValue=100 exactly.
            Assert.Equal(0, arena.Steps.CurrentStepIndex);
            arena.Get(EnemySummoner).ChangeHp(-40, ChangeHpReason.Damage);
            Assert.Equal(1, arena.Steps.CurrentStepIndex);

            arena.Get(EnemyMonster2).ChangeHp(-100, ChangeHpReason.Damage);
            arena.Get(EnemyMonster).ChangeHp(-30, ChangeHpReason.Damage);
            // Step 1 counts from its own start, and EnemyMonster2's 100 is not watched;
            // EnemyMonster's 30 + 20 reaches 50.
            Assert.Equal(1, arena.Steps.CurrentStepIndex);
            arena.Get(EnemyMonster).ChangeHp(-20, ChangeHpReason.Damage);
            Assert.Equal(2, arena.Steps.CurrentStepIndex);
        }

        [Fact]
        public void StartableConditionsRunAsCoroutines()
        {
            var arena = new Arena(new[] { "TutorialNpcMessage LocalKey=Tutorial.2.Npc.1 DelayTime=1 StayTime=2", "SummonerSpeechBubble Team=Red LocalKey=Tutorial.1.Enemy DelayTime=0 StayTime=1" },
                new[] { "MonsterSpeechBubble Team=Blue TargetIndex=101 LocalKey=Tutorial.1.Bubble DelayTime=0 StayTime=9 RemoveCondition=RemoveOnShot" }, Last);
            // With DelayTime=1 and StayTime=2, the NPC message falls after the 0.5 s check, at the
            // 1.5 s one and before the 3.5 s one, and input is blocked only while it shows.
            EngineLoop.Advance(0.5f);
            Assert.Contains("SpeechBubble: You will never beat me!", Editor.Screen());
            Assert.False(Input.UIRaycaster.Instance.ForceBlock);
            EngineLoop.Advance(1f);
            Assert.Contains("Npc: Now use a skill.", Editor.Screen());
            Assert.True(Input.UIRaycaster.Instance.ForceBlock);
            EngineLoop.Advance(2f);
            Assert.False(Input.UIRaycaster.Instance.ForceBlock);
            Assert.Equal(1, arena.Steps.CurrentStepIndex);

            EngineLoop.Advance(0.2f);
            Assert.Contains("SpeechBubble: Sling me!", Editor.Screen());
            // OnShot removes the RemoveOnShot bubble and clears step 1.
            Post(EventAttributeType.OnShot);
            Assert.Equal(2, arena.Steps.CurrentStepIndex);
            Assert.DoesNotContain("Sling me!", Editor.Screen());

            arena = new Arena(new[] { "EndMissionIfSummonerDead" });
            arena.Get(EnemySummoner).ChangeHp(-500, ChangeHpReason.Damage);
            // The mission ends one frame after EnemySummoner's loss, not during ChangeHp.
            Assert.False(arena.Steps.IsEnd);
            EngineLoop.Frame(0.1f);
            Assert.True(arena.Steps.IsSuccess);

            arena = new Arena(new[] { "TutorialSystemMessage LocalKey=Tutorial.3.Start", "EndMissionIfSummonerDead" }, new[] { "KillSummoner" });
            arena.Get(EnemySummoner).ChangeHp(-500, ChangeHpReason.Damage);
            // With a later step, one 2 s frame moves the mission on to step 1 instead.
            EngineLoop.Frame(2f);
            Assert.Equal(1, arena.Steps.CurrentStepIndex);
            Assert.True(arena.Steps.TurnEndAvailable);
        }

        [Fact]
        public void KillSummonerWaitsForTheTutorialMonsterDeath()
        {
            var arena = new Arena(new[] { "KillSummoner" });
            Post(EventAttributeType.OnDead, new OnDeadParam { Team = TeamType.Blue });
            Post(EventAttributeType.OnDead, new OnDeadParam { Team = TeamType.Red });
            arena.Get(EnemySummoner).ChangeHp(-500, ChangeHpReason.Damage);
            Post(EventAttributeType.OnTurnEndAvailable);
            // OnDead from both teams and the summoner's loss do not end KillSummoner;
            // OnTutorial2MonsterDeadEnd does.
            Assert.False(arena.Steps.IsEnd);

            Post(EventAttributeType.OnTutorial2MonsterDeadEnd);
            Assert.True(arena.Steps.IsEnd);
            Assert.True(arena.Steps.IsSuccess);
        }
    }
}
