namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de um repositório para entidade que utilizam código como chave primária.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ICodeRepository<T> : IRepository<T> 
        where T : ICodeEntity
    {
        /// <summary>
        /// Função para obter o próximo código.
        /// </summary>
        /// <returns></returns>
        int ObterProximoCodigo();
    }
}
