/*
 * Timed tutorial message conditions, each run as a coroutine through Start after Init has read its
 * parameters. TutorialNpcMessage shows a series of localized NPC messages one after another with
 * input blocked. SummonerSpeechBubble and MonsterSpeechBubble each show one bubble for a set time
 * and then hide it. ShowMissionMessage sets the mission state message and never clears itself. A
 * monster's bubble can also be dismissed early by a shot.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Types;
using UnityEngine;

namespace Mission.Conditions
{
    public class TutorialNpcMessage : AbstractCondition, IStartableCondition
    {
        private float _delayTime;

        /// <summary>
        /// Localization keys, kept in the order their LocalKey parameters appear in the list.
        /// </summary>
        private readonly List<string> _localKeys = new List<string>();
        /// <summary>
        /// Stay time per message when no StayTime parameter is given. The delay likewise defaults
        /// to zero.
        /// </summary>
        private float _time = 9999f;

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            _localKeys.AddRange(param.FindAll(p => p.Type == ConditionParamType.LocalKey).Select(pair => pair.Value));

            if (param.Exists(p => p.Type == ConditionParamType.DelayTime))
                _delayTime = ParamParser.GetFloat(param, ConditionParamType.DelayTime);

            if (param.Exists(p => p.Type == ConditionParamType.StayTime))
                _time = ParamParser.GetFloat(param, ConditionParamType.StayTime);
        }

        public IEnumerator Start()
        {
            yield return new WaitForSeconds(_delayTime);
            // Input stays forcibly blocked for the whole series. It is released only after the
            // last message's result has been yielded.
            Input.UIRaycaster.Instance.ForceBlock = true;
            // Each message is shown and its returned value yielded before the next key is looked
            // up, so messages play strictly one at a time.
            for (var i = 0; i < _localKeys.Count; i++)
                yield return UI2.Tutorial.TutorialMessage.Instance.OnShowNpcMessage(
                    Localizing.Instance.GetValue(_localKeys[i]), _time);
            Input.UIRaycaster.Instance.ForceBlock = false;

            OnClearCondition?.Invoke(this);
        }
    }

    public class SummonerSpeechBubble : AbstractCondition, IStartableCondition
    {
        private Common.Types.TeamType _summonerTeam;
        private string _localeKey;
        private float _delayTime;
        private float _time;

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            // Team, key, delay and stay time are all read unconditionally here, unlike the
            // optional delay and stay time in TutorialNpcMessage.
            _summonerTeam = ParamParser.GetTeam(param);
            _localeKey = ParamParser.GetString(param, ConditionParamType.LocalKey);
            _delayTime = ParamParser.GetFloat(param, ConditionParamType.DelayTime);
            _time = ParamParser.GetFloat(param, ConditionParamType.StayTime);
        }

        public IEnumerator Start()
        {
            yield return new WaitForSeconds(_delayTime);

            // The first argument tells the UI whether the speaking summoner is on our team.
            UI2.Tutorial.TutorialMessage.Instance.OnShowSummonerSpeechBubbleMessage(
                DynamicInfo.MyInfo.Instance.Team == _summonerTeam, Localizing.Instance.GetValue(_localeKey));

            yield return new WaitForSeconds(_time);

            UI2.Tutorial.TutorialMessage.Instance.OnHideSpeechBubbleMessage();

            OnClearCondition?.Invoke(this);
        }
    }

    public class MonsterSpeechBubble : AbstractCondition, IStartableCondition
    {
        private Common.Types.TeamType _monsterTeam;
        private int _monsterId;
        private string _localeKey;
        private float _delayTime;
        private float _time;

        private bool _ended;

        public override void Init(List<Common.StaticData.Mission.ConditionParam> param, StepController stepController,
            ActorContainer actorContainer)
        {
            base.Init(param, stepController, actorContainer);

            _monsterTeam = ParamParser.GetTeam(param);
            _monsterId = ParamParser.GetInt(param, ConditionParamType.TargetIndex);
            _localeKey = ParamParser.GetString(param, ConditionParamType.LocalKey);
            _delayTime = ParamParser.GetFloat(param, ConditionParamType.DelayTime);
            _time = ParamParser.GetFloat(param, ConditionParamType.StayTime);

            // A RemoveCondition value other than "RemoveOnShot" is accepted but hooks nothing, so
            // only the timeout hides the bubble.
            if (param.Exists(p => p.Type == ConditionParamType.RemoveCondition))
            {
                var condition = ParamParser.GetString(param, ConditionParamType.RemoveCondition);
                if (condition == "RemoveOnShot")
                    stepController.EventHandler.AddHandler(this, Events.EventAttributeType.OnShot,
                        OnShot);
            }
        }

        public IEnumerator Start()
        {
            yield return new WaitForSeconds(_delayTime);

            // A shot during the delay has already hidden and cleared the bubble.
            if (_ended)
                yield break;

            // The monster is looked up by Id within the configured team only after the delay, so
            // one removed in the meantime is not found.
            var monster = actorContainer.GetMonsters(_monsterTeam).Find(mon => mon.Id == _monsterId);

            // In this case the bubble is never shown and the condition is not cleared.
            if (monster == null)
            {
                UnityEngine.Debug.LogError($"Monster not found, Id : {_monsterId}");
                yield break;
            }

            UI2.Tutorial.TutorialMessage.Instance.OnShowMonsterSpeechBubbleMessage(monster.transform.position,
                Localizing.Instance.GetValue(_localeKey));

            yield return new WaitForSeconds(_time);

            Hide();
        }

        /// <summary>
        /// Both the timeout and a shot route here. _ended makes the hide and clear run at most
        /// once, whichever comes first.
        /// </summary>
        private void Hide()
        {
            if (_ended)
                return;

            _ended = true;

            UI2.Tutorial.TutorialMessage.Instance.OnHideSpeechBubbleMessage();
            OnClearCondition?.Invoke(this);
        }

        private void OnShot(Events.EventParamType param)
        {
            Hide();
        }
    }

    public class ShowMissionMessage : AbstractCondition, IStartableCondition
    {
        public ShowMissionMessage()
        {
            Type = ConditionType.OnlyFail;
        }

        public IEnumerator Start()
        {
            var delayTime = 0f;
            // Parameters are read when Start runs, using the list stored by base Init. Without
            // DelayTime, the message appears after a zero-second wait.
            if (param.Exists(p => p.Type == ConditionParamType.DelayTime))
                delayTime = ParamParser.GetFloat(param, ConditionParamType.DelayTime);

            yield return new WaitForSeconds(delayTime);

            var localeKey = ParamParser.GetString(param, ConditionParamType.LocalKey);

            UI2.Mission.MissionStateMessage.Instance.OnSetMessage(string.Empty, Localizing.Instance.GetValue(localeKey));
        }
    }
}
