using System.Data.Entity;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Data
{
    /// <summary>
    /// Fabrica de contexto do banco de dados.
    /// </summary>
    public class DbContextFactory<T> : IDbContextFactory
    {
        private DbContext _dbContext;

        #region Construtores.

        /// <summary>
        /// Construtor Padrão.
        /// </summary>
        public DbContextFactory()
        {
            _dbContext = Reflector.CreateInstance<T>()
                .CastAs<DbContext>();
        }

        #endregion

        #region Metodos Publicos.

        /// <summary>
        /// Obtém o contexto do banco de dados.
        /// </summary>
        public virtual DbContext GetContext()
        {
            return _dbContext;
        }

        /// <summary>
        /// Define o contexto do banco de dados.
        /// </summary>
        /// <param name="dbContext">Contexto do banco de dados.</param>
        public virtual void SetContext(DbContext dbContext)
        {
            _dbContext = dbContext;
        }

        #endregion
    }

    /// <summary>
    /// Fabrica de log de contexto do banco de dados.
    /// </summary>
    public class LogDbContextFactory<T> : DbContextFactory<T>, ILogDbContextFactory
    {
        public LogDbContextFactory()
        {

        }
    }
}
