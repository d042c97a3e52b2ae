/*
 * Maps a bank to the CCBanc table, with a short code, a name and a soft-delete flag, plus the
 * branches that refer to it through Agencia.IdBanco.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCBanc")]
    public class Banco : IEntity, IDelEntity
    {
        #region Propriedades

        [Column("IdBanc")]
        public int Id { get; set; }

        /// <summary>
        /// Codes longer than 5 characters fail StringLength validation.
        /// </summary>
        [Column("CodBanc")]
        [Description(@"Código")]
        [StringLength(5)]
        public string Codigo { get; set; }

        [Column("NomBanc")]
        [Description(@"Nome")]
        public string Nome { get; set; }

        #region Navigation

        /// <summary>
        /// Has no column of its own: EF fills it from the Agencia rows whose IdBanco equals this
        /// Id, and virtual allows lazy loading.
        /// </summary>
        [LazyLoad]
        public virtual ICollection<Agencia> Agencias { get; set; }

        #endregion

        [Column("IsExcl")]
        public bool IsExcluido { get; set; }

        #endregion

        #region Construtores

        public Banco()
        {
        }

        #endregion


    }
}
