/*
 * Two turn-counting conditions that both take their turn budget from the StepChange parameter.
 * ClearInNTurn counts OnTurnEndAvailable events and ends the mission with false when the budget
 * runs out. ClearInNTurnOrReset counts OnChangeTurn events and instead requests a reset to a
 * stored step index.
 */
using System.Collections.Generic;
using Common.Types;

namespace Mission.Conditions
{
    public class ClearInNTurn : AbstractCondition
    {
        private int _turnCount;

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            _turnCount = ParamParser.GetInt(param, ConditionParamType.StepChange);
            stepController.EventHandler.AddHandler(this, Events.EventAttributeType.OnTurnEndAvailable,
                OnTurnEndAvailable);
        }

        private void OnTurnEndAvailable(Events.EventParamType param)
        {
            // With a budget of 2, the second event brings the count to 0 and ends the mission. A
            // budget of 0 or less ends it on the first event.
            _turnCount--;

            if (_turnCount <= 0) OnEndMission?.Invoke(false);
        }
    }

    public class ClearInNTurnOrReset : AbstractCondition
    {
        private int _resetStepIndex;

        public int TurnCount
        {
            get;
            private set;
        }

        public ClearInNTurnOrReset()
        {
            Type = ConditionType.OnlyFail;
        }

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            TurnCount = ParamParser.GetInt(param, ConditionParamType.StepChange);

            // Without a Reset parameter, the reset target is the step that was current at Init.
            // With one, its value must parse as an integer or int.Parse throws.
            var reset = param.Find(p => p.Type == ConditionParamType.Reset);
            if (reset == null)
                _resetStepIndex = stepController.CurrentStepIndex;
            else
                _resetStepIndex = int.Parse(reset.Value);

            stepController.EventHandler.AddHandler(this, Events.EventAttributeType.OnChangeTurn, OnChangeTurn);
        }

        public void OnChangeTurn(Events.EventParamType param)
        {
            TurnCount--;

            // Because the test is <=, the reset is requested on every turn change once the count
            // has reached zero.
            if (TurnCount <= 0) OnResetMission?.Invoke(_resetStepIndex);
        }
    }
}
