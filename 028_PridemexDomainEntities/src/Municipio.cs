/*
 * Maps rows of table CCMuni onto an IEntity, keeping the state as an EnumTipoEstado and deriving
 * its abbreviation on demand.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;
    using Pridemex.Foundation.Core;

    [Serializable]
    [TableAttribute("CCMuni")]
    public class Municipio : IEntity {
        [ColumnAttribute("IdMuni")]
        public int Id { get; set; }

        [ColumnAttribute("IdEsta"), Description("Estado")]
        public EnumTipoEstado Estado { get; set; }

        [ColumnAttribute("CodMuni"), Description("Código")]
        public int Codigo { get; set; }

        /// <summary>
        /// Nullable, so a row that lacks this code maps to null, not zero.
        /// </summary>
        [ColumnAttribute("CodSiaf"), Description("Código SIAFI")]
        public int? CodigoSiafi { get; set; }

        [ColumnAttribute("NomMuni"), Description("Nome")]
        public string Nome { get; set; }

        /// <summary>
        /// Recomputed from Estado on every read, and NotMapped keeps it out of the column mapping.
        /// </summary>
        [NotMappedAttribute]
        public string SiglaEstado {
            get { return this.Estado.GetSigla(); }
        }    
    }
}
