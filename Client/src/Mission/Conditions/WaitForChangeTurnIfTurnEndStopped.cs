/*
 * Clears immediately if the step controller already allows turn end. Otherwise it subscribes and
 * clears on the next turn change. In the first case no handler is added, so turn-change events
 * never reach it.
 */
using System.Collections.Generic;

namespace Mission.Conditions
{
    public class WaitForChangeTurnIfTurnEndStopped : AbstractCondition
    {
        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            if (stepController.TurnEndAvailable)
            {
                OnClearCondition?.Invoke(this);
                return;
            }

            stepController.EventHandler.AddHandler(this, Events.EventAttributeType.OnChangeTurn, OnChangeTurn);
        }

        public void OnChangeTurn(Events.EventParamType param)
        {
            OnClearCondition?.Invoke(this);
        }
    }
}
