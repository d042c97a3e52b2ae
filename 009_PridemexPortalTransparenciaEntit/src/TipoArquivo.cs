/*
 * Maps one row of the PTTipoArquivo table, the file type that Arquivo rows point to through
 * IdTipoArquivo, holding its description, IsFixo flag, IdTela, NumOrdem and an unmapped Resumo
 * text.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Classe que representa entidade TipoArquivo.
    /// </summary>
    [Serializable]
    [Table("PTTipoArquivo")]
    public class TipoArquivo : IEntity
    {
        #region Propriedade

        [Column("Id")]
        public int Id { get; set; }
        [Column("DesTipoArquivo")]
        public string DesTipoArquivo { get; set; }
        [Column("IsFixo")]
        public bool IsFixo { get; set; }
        [Column("IdTela")]
        public int IdTela { get; set; }
        [Column("NumOrdem")]
        public int NumOrdem { get; set; }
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
                // A null DesTipoArquivo is concatenated as an empty string, so the result is then
                // just "Descrição: " and no exception is thrown.
                return "Descrição: " + DesTipoArquivo;
            }
        }
        #endregion
    }
}
