/*
 * ProductInfo and EtcProductInfo rows, each keyed by its Id.
 */
namespace Common.StaticData.Shop
{
    public class ProductInfo : IntegerKeyData { }
    public class EtcProductInfo : IntegerKeyData { }
}
