using System;
using Pridemex.Framework.Base.Business.Data;

namespace Pridemex.Framework.Base.Business
{
    /// <summary>
    /// Classe base para adição de uma camada de negócios.
    /// </summary>
    public abstract class BusinessBase
    {
        #region Fields

        /// <summary>
        /// Variável do contexto à ser utilizado pela classe da camada de negócios.
        /// </summary>
        private readonly object context;

        /// <summary>
        /// Variável base responsável pela camada de acesso à dados.
        /// </summary>
        private DaoBase daoBase;

        #endregion

        #region Properties

        /// <summary>
        /// Responsável por informar o tipo para gerar a instância da camada de acesso a dados.
        /// </summary>
        protected abstract Type DaoType { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Gera o obejto da variavel do contexto.
        /// </summary>
        /// <typeparam name="T">Tipo do contexto a ser informado para retorno.</typeparam>
        /// <returns>Contexto da classe negócios.</returns>
        public T GetContext<T>()
        {
            // Only the parameterless constructor leaves the context null, and this call then
            // fails.
            if (this.context == null)
                throw new Exception("Contexto na variável context não foi inicializada.");

            // A context of a different type makes the cast throw InvalidCastException.
            return (T)this.context;
        }

        #endregion

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BusinessBase"/>.
        /// </summary>
        /// <param name="context">Variável do contexto à ser informada.</param>
        protected BusinessBase(object context)
        {
            this.context = context;
        }

        /// <summary>
        /// Gerar uma nova instância de <see cref="BusinessBase"/>.
        /// </summary>
        protected BusinessBase()
        {
        }

        /// <summary>
        /// Obtém ou define um conjunto de classes que serão utilizadas na camada de acesso de dados.
        /// </summary>
        protected DaoBase DaoBase
        {
            // Created on first use from DaoType, which must name a DaoBase subclass with a public
            // parameterless constructor; it is then reused until replaced through the setter.
            get { return daoBase ?? (daoBase = (DaoBase)Activator.CreateInstance(this.DaoType)); }
            set { this.daoBase = value; }
        }
    }
}
