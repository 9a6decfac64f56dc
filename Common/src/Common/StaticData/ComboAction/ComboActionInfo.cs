/*
 * Combo action rows, each stored and looked up by its Id.
 */
namespace Common.StaticData.ComboAction
{
    public class ComboActionInfo : IntegerKeyData { }
}
