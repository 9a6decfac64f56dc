/*
 * Two conditions count activations by our own team's monsters, one for combo actions and one for
 * sling actions. Each clears once a configured number is reached. Each reads its target count in
 * Init and subscribes to the step controller's event handler. The handler then looks up the
 * activating monster by serial and counts only our team's.
 */
using Common.Types;
using DynamicInfo;
using Utility;

namespace Mission.Conditions
{
    public class ActivateNComboAction : AbstractCondition
    {
        public int Count
        {
            get;
            private set;
        }

        public override void Init(System.Collections.Generic.List<Common.StaticData.Mission.ConditionParam> param,
            StepController stepController, ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            // The target count comes from the StepChange parameter. For example, 3 means the third
            // qualifying activation clears the condition.
            Count = ParamParser.GetInt(param, ConditionParamType.StepChange);

            stepController.EventHandler.AddHandler(this,
                Events.EventAttributeType.OnComboActionActivate, OnComboActionActivate);
        }

        public void OnComboActionActivate(Events.EventParamType param)
        {
            var comboActivate = param as Events.OnComboActionActivateParam;
            var actor = actorContainer.GetMonster(comboActivate.Serial);
            // Activations whose serial matches no monster in the container, or matches an enemy,
            // are ignored and leave Count untouched.
            if (actor == null || false == SingletonMonoBehaviour<MyInfo>.Instance.IsOurTeam(actor))
                return;

            Count--;
            // Clearing fires only when Count lands exactly on zero. Further activations drive it
            // below zero without firing again.
            if (Count == 0)
                OnClearCondition?.Invoke(this);
        }
    }

    public class ActivateNSlingAction : AbstractCondition
    {
        public int Count
        {
            get;
            private set;
        }

        public override void Init(System.Collections.Generic.List<Common.StaticData.Mission.ConditionParam> param,
            StepController stepController, ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            Count = ParamParser.GetInt(param, ConditionParamType.StepChange);

            stepController.EventHandler.AddHandler(this,
                Events.EventAttributeType.OnSlingActionActivate, OnSlingActionActivate);
        }

        public void OnSlingActionActivate(Events.EventParamType param)
        {
            var slingActivate = param as Events.OnSlingActionActivateParam;
            // Same filtering as the combo handler, applied to sling activations.
            var actor = actorContainer.GetMonster(slingActivate.Serial);
            if (actor == null || false == SingletonMonoBehaviour<MyInfo>.Instance.IsOurTeam(actor))
                return;

            Count--;
            if (Count == 0)
                OnClearCondition?.Invoke(this);
        }
    }
}
