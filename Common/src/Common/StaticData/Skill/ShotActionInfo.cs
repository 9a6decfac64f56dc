/*
 * Timing, effects and speech for a skill's shot: start times, animation delay, monster and
 * summoner effects, speech type, pause time and sounds. SkillInfo.ProcessTime reads two of these
 * timings.
 */
using System;
using Common.Types;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class ShotActionInfo
    {
        public float Skill_StartTime;
        public float SkillAtk_Animation_DelayTime;
        public VAHeader SkillAtk_Monster_Effect_Path;
        public VAHeader SkillAtk_Summoner_Effect_Path;
        public float SkillAtk_StartTime;

        public SkillSpeechType SpeechType;
        public float PauseTime;
        public IdAudioCollection<int> SpeechSoundCollection = new IdAudioCollection<int>();

        /// <summary>
        /// True unless the data sets it to false.
        /// </summary>
        public bool IsDeadlySkillCost = true;
    }
}
