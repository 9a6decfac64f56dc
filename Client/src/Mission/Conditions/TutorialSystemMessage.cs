/*
 * Shows one localized direction message with UI input forced blocked and waits on what the message
 * call returns. It then unblocks input and clears. The key is read from LocalKey in Init, so Start
 * must run after Init.
 */
using System.Collections;
using System.Collections.Generic;
using Common.Types;

namespace Mission.Conditions
{
    public class TutorialSystemMessage : AbstractCondition, IStartableCondition
    {
        public string LocaleKey
        {
            get;
            private set;
        }

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            LocaleKey = ParamParser.GetString(param, ConditionParamType.LocalKey);
        }

        public IEnumerator Start()
        {
            Input.UIRaycaster.Instance.ForceBlock = true;
            yield return UI2.Tutorial.TutorialMessage.Instance.OnShowDirectionMessage(Localizing.Instance.GetValue(LocaleKey));
            Input.UIRaycaster.Instance.ForceBlock = false;

            OnClearCondition?.Invoke(this);
        }
    }
}
