namespace Pridemex.NewFramework
{
    /// <summary>
    /// Interface de Token, para geração de hash para confirmação de disponibilidade de acesso
    /// </summary>
    public interface IToken
    {
        /// <summary>
        /// Returns the token as a string, used as a hash confirming access.
        /// </summary>
        string Create();
    }
}
