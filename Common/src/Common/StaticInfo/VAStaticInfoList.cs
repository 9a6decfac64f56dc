using Common.StaticData;

namespace Common.StaticInfo
{
    /// <summary>
    /// Visual or audio effects of one category, keyed by id.
    /// </summary>
    public class VAStaticInfoList<T> : StaticInfo<int, T> where T : IntegerKeyData
    {
        public readonly string Category;

        public VAStaticInfoList(string fileName, string category) : base(fileName)
        {
            Category = category;
        }
    }
}
