/*
 * Timing and presentation for an interval action: summoner animation delay and index, attack start
 * time and summoner effect. Its speech sound collection is created up front, so it is non-null
 * after construction.
 */
using System;

namespace Common.StaticData.Skill
{
    [Serializable]
    public class IntervalActionInfo
    {
        public float SummonerAnimation_DelayTime;
        public int SummonerAnimationIndex;
        public float AttackStartTime;
        public VAHeader Summoner_Effect;
        public IdAudioCollection<int> SpeechSoundCollection = new IdAudioCollection<int>();
    }
}
