using System.Security.Cryptography;

namespace Pridemex.NewFramework
{
    public static class TokenHelper
    {
        /// <summary>
        /// TokenHelper.Create(EnumTokenType.Nivel1)
        /// TokenHelper.Create(EnumTokenType.Nivel2)
        /// TokenHelper.Create(EnumTokenType.Nivel3)
        /// TokenHelper.Create(EnumTokenType.Nivel4)
        /// </summary>
        /// <param name="type">type</param>
        /// <returns></returns>
        public static string Create(EnumTokenType type)
        {
            // The key-less form passes a null key to the token class.
            return Create(type, null);
        }
        /// <summary>
        /// TokenHelper.Create(EnumTokenType.Nivel1,"my token key")
        /// TokenHelper.Create(EnumTokenType.Nivel2,"my token key")
        /// TokenHelper.Create(EnumTokenType.Nivel3,"my token key")
        /// TokenHelper.Create(EnumTokenType.Nivel4,"my token key")
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="key">pass</param>
        /// <returns></returns>
        public static string Create(EnumTokenType type, string key)
        {
            string result = string.Empty;
            // An enum value not listed here returns an empty string.
            switch (type)
            {
                case EnumTokenType.Nivel1:
                    result = new Nivel1Token(key).Create();
                    break;
                case EnumTokenType.Nivel2:
                    result = new Nivel2Token(key).Create();
                    break;
                case EnumTokenType.Nivel3:
                    result = new Nivel3Token(key).Create();
                    break;
                case EnumTokenType.Nivel4:
                    result = new Nivel4Token(key).Create();
                    break;
                case EnumTokenType.RawDate:
                    result = new RawDateToken(key).Create();
                    break;
                case EnumTokenType.Guid:
                    result = System.Guid.NewGuid().ToString("N");
                    break;
                case EnumTokenType.GuidToken:
                    result = new GuidToken(key).Create();
                    break;
            }
            return result;
        }

        /// <summary>
        /// TokenHelper.IsMatch(EnumTokenType.Nivel1,"my token token")
        /// TokenHelper.IsMatch(EnumTokenType.Nivel2,"my token token")
        /// TokenHelper.IsMatch(EnumTokenType.Nivel3,"my token token")
        /// TokenHelper.IsMatch(EnumTokenType.Nivel4,"my token token")
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="token">token</param>
        /// <returns></returns>
        public static bool IsMatch(EnumTokenType type, string token)
        {
            return IsMatch(type, null, token);
        }
        /// <summary>
        /// TokenHelper.IsMatch(EnumTokenType.Nivel1,"my token key","token token")
        /// TokenHelper.IsMatch(EnumTokenType.Nivel2,"my token key","token token")
        /// TokenHelper.IsMatch(EnumTokenType.Nivel3,"my token key","token token")
        /// TokenHelper.IsMatch(EnumTokenType.Nivel4,"my token key","token token")
        /// </summary>
        /// <param name="type">type</param>
        /// <param name="key">pass</param>
        /// <param name="token">token</param>
        /// <returns></returns>
        public static bool IsMatch(EnumTokenType type, string key, string token)
        {
            // Checking rebuilds the token from the same type and key and compares it, so a match
            // only works if Create gives the same string each time for those inputs.
            string t = Create(type, key);
            return t.EquivalentTo(token);
        }
    }
}
