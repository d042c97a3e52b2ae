namespace Pridemex.Foundation.Core
{
    using Pridemex.NewFramework;

    /// <summary>
    /// Comparador de igualdade de entidades versionadas.
    /// </summary>
    /// <typeparam name="T">Tipo da entidade versionada.</typeparam>
    public class VersionComparer<T> : IVersionEqualsTo<T> where T : class, IVersionEntity
    {
        /// <summary>
        /// Determina se o objeto especificado é igual ao objeto atual.
        /// </summary>
        /// <param name="x">Objeto x.</param>
        /// <param name="y">Objeto y.</param>
        /// <returns>true se o objeto especificado for igual ao objeto atual; caso contrário, false.</returns>
        public bool Equals(T x, T y)
        {
            // Both key and version must match, so two versions of the same key count as different.
            return x.Chave == y.Chave && x.Versao == y.Versao;
        }
    }
}
