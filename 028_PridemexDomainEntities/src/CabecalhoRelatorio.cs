/*
 * Maps table CCCabeRela to report header data exposed through IReportHeaderFields: a system
 * identifier, three free-text field values and a flag for showing them to the user.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities {
    [Serializable]
    [Table("CCCabeRela")]
    public class CabecalhoRelatorio : IEntity, IReportHeaderFields {
        [Column("IdCabeRela")]
        public int Id { get; set; }

        /// <summary>
        /// Column IdSist holds the EnumSistema value itself, so stored rows depend on the enum's
        /// underlying numbers.
        /// </summary>
        [Column("IdSist")]
        public EnumSistema Sistema { get; set; }

        [Column("ValCamp1")]
        public string ValorCampo1 { get; set; }

        [Column("ValCamp2")]
        public string ValorCampo2 { get; set; }

        [Column("ValCamp3")]
        public string ValorCampo3 { get; set; }

        [Column("IsExibUsua")]
        public bool IsExibeUsuario { get; set; }
    }
}
