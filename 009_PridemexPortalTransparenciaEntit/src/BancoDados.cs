namespace Pridemex.PortalTransparencia.Entities
{
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Entidade que contem as informações do banco de dados
    /// </summary>
    [Serializable]
    [Table("PTBancDado")]
    public class BancoDados : IEntity
    {
        #region Propriedades 
        /// <summary>
        /// Identificador do banco de dados
        /// </summary>
        [Column("IdBancDado")]
        public int Id { get; set; }

        /// <summary>
        /// Chave estrangeira para o campo IdServidor
        /// </summary>
        [Column("IdServ")]
        public int IdServidor { get; set; }

        /// <summary>
        /// Servidor associado ao banco
        /// </summary>
        [ForeignKey("IdServidor"), LazyLoad]
        public Servidor Servidor { get; set; }

        /// <summary>
        /// Exercício do banco de dados
        /// </summary>
        [Column("NumExer")]
        public int? Exercicio { get; set; }

        /// <summary>
        /// Nome do Banco de Dados
        /// </summary>
        [Column("NomBanc")]
        public string Nome { get; set; }

        #endregion
    }
}
