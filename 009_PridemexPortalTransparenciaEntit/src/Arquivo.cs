/*
 * Maps one row of the dbo.PTArquivo table to an entity whose IdTipoArquivo column is the key
 * behind the TipoArquivo navigation property, and adds an unmapped Resumo text built from the row
 * and its linked type.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Classe que representa entidade Arquivo.
    /// </summary>
    [Serializable]
    [Table("PTArquivo", Schema = "dbo")]
    public class Arquivo : IEntity
    {
        #region Propriedade

        [Column("Id")]
        public int Id { get; set; }
        [Column("IdTipoArquivo")]
        public int IdTipoArquivo { get; set; }
        [Column("DesArquivo")]
        public string DesArquivo { get; set; }
        [Column("IsExibir")]
        public bool IsExibir { get; set; }
        #endregion
        #region Navigation properties

        [ForeignKey("IdTipoArquivo")]
        [LazyLoad]
        public TipoArquivo TipoArquivo { get; set; }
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
                // TipoArquivo must already be loaded, or reading Resumo throws; for example type
                // Edital, description Contrato and IsExibir false give "Tipo Arquivo: Edital *
                // Descrição: Contrato * Exibir: Não".
                return "Tipo Arquivo: " + this.TipoArquivo.DesTipoArquivo + " * Descrição: " + DesArquivo + " * Exibir: " + (IsExibir ? "Sim" : "Não");
            }
        }
        #endregion
    }
}
