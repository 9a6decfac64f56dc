using System;
using System.Collections;
using System.Collections.Generic;
using Common.StaticData.Mission;

namespace Mission.Conditions
{
    public enum ConditionType
    {
        Normal,
        OnlyFail
    }

    /// <summary>
    /// A condition that StepController runs as a coroutine after Init.
    /// </summary>
    public interface IStartableCondition
    {
        IEnumerator Start();
    }

    /// <summary>
    /// A condition that lets its step clear only while Flag is up; OnFlag tells the step to look.
    /// </summary>
    public interface IFlagableCondition
    {
        bool Flag { get; }
        Action OnFlag { get; set; }
    }

    /// <summary>
    /// One condition of a mission step. It reports to its StepController through the On*
    /// callbacks; OnlyFail conditions never clear their step.
    /// </summary>
    public abstract class AbstractCondition
    {
        protected List<ConditionParam> param;
        protected StepController stepController;
        protected ActorContainer actorContainer;

        public ConditionType Type
        {
            get;
            protected set;
        }

        public Action<AbstractCondition> OnClearCondition;
        public Action<bool> OnStopTurnEnd;
        public Action<bool> OnEndMission;
        public Action<int> OnResetMission;

        public virtual void Init(List<ConditionParam> param, StepController stepController, ActorContainer actorContainer)
        {
            this.param = param;
            this.stepController = stepController;
            this.actorContainer = actorContainer;
        }

        public virtual void Release()
        {
            stepController.EventHandler.RemoveHandler(this);
        }

        public virtual void OnClearStep()
        {
        }
    }
}
