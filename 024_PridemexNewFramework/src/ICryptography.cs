/*
 * Contract for turning a string into encrypted text and back.
 */
namespace Pridemex.NewFramework
{
    public interface ICryptography
    {
        string Encrypt(string data);

        string Decrypt(string encryptData);
    }
}
