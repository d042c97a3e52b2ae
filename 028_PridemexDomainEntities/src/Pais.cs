/*
 * Maps rows of table CCPais onto an IEntity, and apart from the integer Id every column is held as
 * a string, codes included.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;
    using Pridemex.Foundation.Core;

    [Serializable]
    [TableAttribute("CCPais")]
    public class Pais : IEntity {
        [ColumnAttribute("IdPais")]
        public int Id { get; set; }

        [ColumnAttribute("SigPais"), Description("Sigla")]
        public string Sigla { get; set; }

        /// <summary>
        /// Held as text, so any leading zeros in the stored code survive.
        /// </summary>
        [ColumnAttribute("CodPais"), Description("Código")]
        public string Codigo { get; set; }

        [ColumnAttribute("NomPais"), Description("Nome")]
        public string Nome { get; set; }

        [ColumnAttribute("CodNaci"), Description("Código de Nacionalidade")]
        public string CodigoNacionalidade { get; set; }
    }
}
