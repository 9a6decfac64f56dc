using Common.StaticData;

namespace Common.StaticInfo
{
    /// <summary>
    /// The orb table, keyed by orb id.
    /// </summary>
    public class OrbStaticInfo : StaticInfo<int, OrbInfo>
    {
        public OrbStaticInfo(string fileName) : base(fileName)
        {
        }
    }
}
