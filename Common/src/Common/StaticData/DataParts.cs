using System;

namespace Common.StaticData
{
    /// <summary>
    /// Reference to a visual or audio effect of the VisualEffectInfoList and AudioEffectInfoList
    /// tables.
    /// </summary>
    [Serializable]
    public class VAHeader
    {
    }

    [Serializable]
    public class HitFreezeInfo
    {
    }

    /// <summary>
    /// Speech sounds chosen by an id of type T.
    /// </summary>
    [Serializable]
    public class IdAudioCollection<T>
    {
    }
}
