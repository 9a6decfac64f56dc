/*
 * Auto action rows, each stored and looked up by its Id.
 */
namespace Common.StaticData.AutoAction
{
    public class AutoActionInfo : IntegerKeyData { }
}
