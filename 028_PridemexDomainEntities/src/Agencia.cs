/*
 * Maps a bank branch onto the CCAgen table for Entity Framework. Each branch points at its Banco
 * through the IdBanco key, and Banco.Agencias lists the same link from the bank's side.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCAgen")]
    public class Agencia : IEntity, IDelEntity
    {
        #region Propriedades

        [Column("IdAgen")]
        public int Id { get; set; }

        #region Banco

        [Column("IdBanc")]
        public int IdBanco { get; set; }

        /// <summary>
        /// ForeignKey names the IdBanco property, not the IdBanc column, so EF uses that int as
        /// this navigation's key; being virtual lets EF proxies load the Banco on demand.
        /// </summary>
        [ForeignKey("IdBanco")]
        [LazyLoad]
        public virtual Banco Banco { get; set; }

        #endregion

        /// <summary>
        /// Numbers longer than 20 characters fail StringLength validation.
        /// </summary>
        [Column("NumAgen")]
        [Description(@"Número da Agência")]
        [StringLength(20)]
        public string Numero { get; set; }

        [Column("NomAgen")]
        [Description(@"Nome")]
        public string Nome { get; set; }

        [Column("IsExcl")]
        public bool IsExcluido { get; set; }

        #endregion

        #region Construtores

        public Agencia()
        {
        }

        #endregion
    }
}
