namespace Pridemex.Foundation.Core.Util
{
    /// <summary>
    /// Shared constants.
    /// </summary>
    public static class Constantes
    {
        /// <summary>
        /// CPF mask: three groups of three digits and two check digits.
        /// </summary>
        public const string MascaraCpf = "999.999.999-99";
    }
}
