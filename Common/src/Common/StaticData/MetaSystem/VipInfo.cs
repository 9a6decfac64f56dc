/*
 * A VIP data class with no fields and no row key.
 */
namespace Common.StaticData.MetaSystem
{
    public class VipInfo { }
}
