namespace Pridemex.PortalTransparencia.Entities
{
    using System.ComponentModel.DataAnnotations.Schema;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;
    using Pridemex.NewFramework;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Entidade que contem as informações do Servidor
    /// </summary>
    [Serializable]
    [Table("PTServ")]
    public class Servidor : IEntity
    {
        #region Propriedades
        /// <summary>
        /// Identificador do Servidor
        /// </summary>
        [Column("IdServ")]
        public int Id { get; set; }

        /// <summary>
        /// Nome do Servidor
        /// </summary>
        [Column("NomServ")]
        public string Nome { get; set; }

        /// <summary>
        /// Tipo do Servidor (Oracle ou SqlServer)
        /// </summary>
        [Column("IdTipoServ")]
        public EnumTipoServidor? Tipo { get; set; }

        /// <summary>
        /// Nome de usuário para acesso ao banco de dados do servidor
        /// </summary>
        [Column("NomUsua")]
        public string Usuario { get; set; }

        /// <summary>
        /// Senha para acesso ao banco de dados do servidor
        /// </summary>
        [Column("SenUsua")]
        public string Senha { get; set; }

        /// <summary>
        /// Bancos de dados Cadastrados para cada Servidor
        /// </summary>
        [LazyLoad]
        public ICollection<BancoDados> Bancos { get; set; }

        /// <summary>
        /// Retorna a descrição completa do Servidor (Nome - Tipo)
        /// </summary>
        [NotMapped]
        public string Descricao {
            // Not mapped; it is rebuilt from Nome and Tipo on every read.
            get 
            { 
                return Nome + " - " + this.Tipo.GetDescription(); 
            }
        }

        #endregion

    }
}
