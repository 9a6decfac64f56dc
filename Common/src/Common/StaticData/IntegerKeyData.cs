using System;

namespace Common.StaticData
{
    /// <summary>
    /// A row keyed by its Id.
    /// </summary>
    [Serializable]
    public abstract class IntegerKeyData : IKeyData<int>
    {
        public int Id;

        int IKeyData<int>.Key
        {
            get { return Id; }
        }
    }
}
