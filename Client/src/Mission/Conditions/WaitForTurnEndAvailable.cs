/*
 * Raises a momentary flag each time turn end becomes available and never clears itself. Flag is
 * true only while OnFlag runs, so a listener must read it inside that callback. At any other time
 * it reads false.
 */
using System.Collections.Generic;

namespace Mission.Conditions
{
    public class WaitForTurnEndAvailable : AbstractCondition, IFlagableCondition
    {
        public bool Flag
        {
            get;
            private set;
        }

        public System.Action OnFlag
        {
            get;
            set;
        }

        public WaitForTurnEndAvailable()
        {
            Type = ConditionType.OnlyFail;
        }

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            stepController.EventHandler.AddHandler(this, Events.EventAttributeType.OnTurnEndAvailable,
                OnTurnEndAvailable);
        }

        public void OnTurnEndAvailable(Events.EventParamType param)
        {
            Flag = true;
            OnFlag?.Invoke();
            Flag = false;
        }
    }
}
