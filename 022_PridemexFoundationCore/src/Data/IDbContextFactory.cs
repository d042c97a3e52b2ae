using System.Data.Entity;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Interface responsável por prover o contexto do banco de dados e gerenciar o mesmo.
    /// </summary>
    public interface IDbContextFactory
    {
        /// <summary>
        /// Returns the current DbContext; SetContext replaces it for later calls.
        /// </summary>
        DbContext GetContext();

        void SetContext(DbContext dbContext);
    }
}
