/*
 * Maps rows of table CCEtni onto an IEntity, with one property per column through ColumnAttribute
 * and a Description giving each a readable label.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;
    using Pridemex.Foundation.Core;

    [Serializable]
    [TableAttribute("CCEtni")]
    public class Etnia : IEntity {
        /// <summary>
        /// Id is the key column, and unlike the others it carries no Description.
        /// </summary>
        [ColumnAttribute("IdEtni")]
        public int Id { get; set; }

        [ColumnAttribute("CodEtni"), Description("Código")]
        public int Codigo { get; set; }

        [ColumnAttribute("DesEtni"), Description("Descrição")]
        public string Descricao { get; set; }

        [ColumnAttribute("SigEtni"), Description("Sigla")]
        public string Sigla { get; set; }
    }
}
