using Common.StaticData;

namespace Common.StaticInfo
{
    /// <summary>
    /// A shop event row. It is declared here so that StaticInfoManager, which also imports
    /// System.Reflection, finds it before System.Reflection.EventInfo.
    /// </summary>
    public class EventInfo : IntegerKeyData { }
}
