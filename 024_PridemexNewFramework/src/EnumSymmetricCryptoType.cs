/*
 * Names the symmetric cipher algorithms a caller may select by value.
 */
namespace Pridemex.NewFramework
{
    public enum EnumSymmetricCryptoType
    {
        Rijndael,
        Aes,
        DES,
        TripleDES,
        RC2
    }
}
