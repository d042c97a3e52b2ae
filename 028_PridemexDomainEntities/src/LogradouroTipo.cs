/*
 * Maps table CCLogrTipo to a lookup of names with a DNE code; Cep and Logradouro both reference it
 * through nullable IdLogrTipo columns.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities {
    [Serializable]
    [Table("CCLogrTipo")]
    public class LogradouroTipo : IEntity {
        [Column("IdLogrTipo")]
        public int Id { get; set; }

        [Description("Nome")]
        [Column("NomLogrTipo")]
        public string Nome { get; set; }

        [Description("DNE")]
        [Column("CodDne")]
        public string CodDNE { get; set; }
    }
}
