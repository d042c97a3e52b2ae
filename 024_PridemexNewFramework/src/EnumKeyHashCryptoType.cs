/*
 * Names the keyed hash (MAC) algorithms a caller may choose.
 */
namespace Pridemex.NewFramework
{
    public enum EnumKeyHashCryptoType
    {
        MACTripleDES,
        HMACMD5,
        HMACSHA1,
        HMACRIPEMD160,
        HMACSHA256,
        HMACSHA384,
        HMACSHA512
    }
}
