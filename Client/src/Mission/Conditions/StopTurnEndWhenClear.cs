/*
 * Four conditions that only drive the turn-end stop signal. The WhenClear pair send it when the
 * step clears: true to stop, false to let turn end proceed. StopTurnEnd and ProcessTurnEnd send it
 * as soon as they are initialized. Only ProcessTurnEnd also clears itself, right after releasing
 * turn end.
 */
using System.Collections.Generic;

namespace Mission.Conditions
{
    public class StopTurnEndWhenClear : AbstractCondition
    {
        public StopTurnEndWhenClear()
        {
            Type = ConditionType.OnlyFail;
        }

        public override void OnClearStep()
        {
            // The base step-clear handling runs before the signal is sent.
            base.OnClearStep();

            OnStopTurnEnd?.Invoke(true);
        }
    }

    public class ProcessTurnEndWhenClear : AbstractCondition
    {
        public ProcessTurnEndWhenClear()
        {
            Type = ConditionType.OnlyFail;
        }

        public override void OnClearStep()
        {
            base.OnClearStep();

            OnStopTurnEnd?.Invoke(false);
        }
    }

    public class StopTurnEnd : AbstractCondition
    {
        public StopTurnEnd()
        {
            Type = ConditionType.OnlyFail;
        }

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            OnStopTurnEnd?.Invoke(true);
        }
    }

    public class ProcessTurnEnd : AbstractCondition
    {
        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            OnStopTurnEnd?.Invoke(false);
            OnClearCondition?.Invoke(this);
        }
    }
}
