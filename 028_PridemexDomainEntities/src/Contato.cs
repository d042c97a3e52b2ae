/*
 * Maps a person's contact entry (type, category, value and complement) to the CCContPess table,
 * owned by a Pessoa through IdPessoa. Mask, Regex and Acao are NotMapped, so EF never reads or
 * writes them. They exist only in memory and are empty again whenever the entity is loaded from
 * the database.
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
    [Table("CCContPess")]
    public class Contato : IEntity, IDelEntity, IMultiEntity
    {
        #region Propriedades

        [Column("IdContPess")]
        public int Id { get; set; }

        /// <summary>
        /// EF stores this enum as its underlying integer in IdTipo, so renumbering EnumTipoContato
        /// members changes the meaning of saved rows.
        /// </summary>
        [Description("Tipo")]
        [Column("IdTipo")]
        public EnumTipoContato Tipo { get; set; }

        [Column("IdPess")]
        public int IdPessoa { get; set; }

        [Column("NomCate")]
        public string Categoria { get; set; }

        [Column("DesComp")]
        public string Complemento { get; set; }

        [Column("ValContPess")]
        public string Valor { get; set; }

        [Column("IsExcl")]
        public bool IsExcluido { get; set; }

        #endregion

        #region Navegação

        [NotMapped]
        public string Mask { get; set; }

        [NotMapped]
        public string Regex { get; set; }


        /// <summary>
        /// ForeignKey refers to the IdPessoa property, so setting IdPessoa alone is enough to link
        /// the contact to a person when saving.
        /// </summary>
        [Description(@"Pessoa")]
        [ForeignKey("IdPessoa")]
        [LazyLoad]
        public virtual Pessoa Pessoa { get; set; }

        #endregion

        #region Calculados

        [NotMapped]
        public EnumTipoAcao Acao { get; set; }

        #endregion

        #region Construtores

        public Contato()
        {
        }

        #endregion
    }
}
