/*
 * Sets the UI raycaster's forced block from the TrueFalse parameter during Init and clears itself
 * at once, so the flag stays as set after the condition has cleared.
 */
using System.Collections.Generic;
using Common.Types;

namespace Mission.Conditions
{
    public class BlockShotInput : AbstractCondition
    {
        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            var isBlock = ParamParser.GetBool(param, ConditionParamType.TrueFalse);
            Input.UIRaycaster.Instance.ForceBlock = isBlock;

            OnClearCondition?.Invoke(this);
        }
    }
}
