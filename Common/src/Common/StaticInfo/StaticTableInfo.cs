using Common.StaticData;

namespace Common.StaticInfo
{
    /// <summary>
    /// A parameter table, keyed by a composite key such as (id, level).
    /// </summary>
    public class StaticTableInfo<K, T> : StaticInfo<K, T>, IStaticTableInfo where T : IKeyData<K>
    {
        public StaticTableInfo(string fileName) : base(fileName)
        {
        }
    }
}
