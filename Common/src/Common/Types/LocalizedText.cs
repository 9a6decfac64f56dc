using System;

namespace Common.Types
{
    /// <summary>
    /// A localization key in a data row; GetValue gives its text through the client's Localize,
    /// or the key itself where none is set.
    /// </summary>
    [Serializable]
    public class LocalizedText
    {
        public static Func<string, string> Localize;

        public string Key;

        public string GetValue()
        {
            return Localize == null ? Key : Localize(Key);
        }
    }
}
