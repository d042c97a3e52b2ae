using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.PortalTransparencia.Entities
{
    #region EnumTabela
    /// <summary>
    /// Define os valores para tabela do log de evento da aplicação.
    /// </summary>
    public enum EnumTabela
    {
        /// <summary>
        /// Zero is the default for an unassigned enum field, so it marks an unset table and has no
        /// Description.
        /// </summary>
        Indefinido = 0,
        [Description("TIPO ARQUIVO")]
        TipoArquivo = 1,
        [Description("ARQUIVO")]
        Arquivo = 2,
        [Description("ARQUIVO ITEM")]
        ArquivoItem = 3,
    }
    #endregion
    #region EnumTabelaEvento
    /// <summary>
    /// Define os valores para evento do log de evento da aplicação.
    /// </summary>
    public enum EnumTabelaEvento
    {
        /// <summary>
        /// Zero likewise marks an unset event.
        /// </summary>
        Indefinido = 0,
        [Description("INSERIU")]
        Inseriu = 1,
        [Description("MODIFICOU")]
        Modificou = 2,
        [Description("EXCLUIU")]
        Excluiu = 3,
    }
    #endregion
    /// <summary>
    /// Classe que representa entidade ArquivoItem.
    /// </summary>
    [Serializable]
    [Table("PTArquivoItem")]
    public class ArquivoItem : IEntity
    {
        #region Propriedade

        [Column("Id")]
        public int Id { get; set; }
        [Column("IdArquivo")]
        public int IdArquivo { get; set; }
        [Column("NomArquivoItem")]
        public string NomArquivoItem { get; set; }
        #endregion
        #region Navigation properties

        /// <summary>
        /// Not mapped: Entity Framework never fills or saves these two, so they stay null unless
        /// code assigns them.
        /// </summary>
        [NotMapped]
        public string DesArquivo { get; set; }
        [NotMapped]
        public string DesTipoArquivo { get; set; }
        [ForeignKey("IdArquivo")]
        [LazyLoad]
        public Arquivo Arquivo { get; set; }
        #endregion
        #region Não persistida
        /// <summary>
        /// Retorna um string que representa o objeto.
        /// </summary>
        [NotMapped]
        public string Resumo
        {
            get
            {
                // Arquivo must be non-null here, or this throws NullReferenceException. Example
                // output: "Arquivo: Contratos * Nome: janeiro.pdf".
                return "Arquivo: " + this.Arquivo.DesArquivo + " * Nome: " + NomArquivoItem;
            }
        }
        #endregion
    }
}
