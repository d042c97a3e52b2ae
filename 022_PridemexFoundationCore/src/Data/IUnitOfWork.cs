namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface de comportamento de Unit Of Work.
    /// Este comportamento permite confirmar mais de uma operação em banco de dados de uma vez.
    /// </summary>
    public interface IUnitOfWork
    {
        /// <summary>
        /// Comando para confirmação da operação em banco de dados.
        /// </summary>
        /// <returns></returns>
        bool Commit();
    }
}
