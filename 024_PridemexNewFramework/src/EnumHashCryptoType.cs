/*
 * Names the unkeyed hash algorithms a caller may choose from.
 */
namespace Pridemex.NewFramework
{
    public enum EnumHashCryptoType
    {
        MD5,
        SHA1,
        RIPEMD160,
        SHA256,
        SHA384,
        SHA512
    }
}
