/*
 * Maps rows of table CCPessJuriDado onto an IEntity, each tied to a person by IdPessoa and holding
 * two free-text names.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;
    using Pridemex.Foundation.Core;

    [Serializable]
    [TableAttribute("CCPessJuriDado")]
    public class PessoaJuridicaDado : IEntity {
        [ColumnAttribute("IdPessJuriDado")]
        public int Id { get; set; }

        /// <summary>
        /// A required int, so every row must point at a person.
        /// </summary>
        [ColumnAttribute("IdPess")]
        public int IdPessoa { get; set; }

        [ColumnAttribute("NomResp"), Description("Nome do Responsável")]
        public string NomeResponsavel { get; set; }

        [ColumnAttribute("NomFant"), Description("Nome Fantasia")]
        public string NomeFantasia { get; set; }
    }
}
