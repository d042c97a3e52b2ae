/*
 * Maps rows of table CCPessFisiDado onto an IEntity, each row tied to a person through IdPessoa.
 * Most fields are enum codes or nullable ids. Etnia alone is also offered as a navigation
 * property, linked through IdEtnia and tagged LazyLoad.
 */
namespace Pridemex.Domain.Entities {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations.Schema;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;

    [Serializable]
    [TableAttribute("CCPessFisiDado")]
    public class PessoaFisicaDado : IEntity {
        [ColumnAttribute("IdPessFisiDado")]
        public int Id { get; set; }

        /// <summary>
        /// Not nullable, so every row must name a person.
        /// </summary>
        [ColumnAttribute("IdPess")]
        public int IdPessoa { get; set; }

        /// <summary>
        /// Null means no Etnia is recorded, and when it is set it is the key that the Etnia
        /// property follows.
        /// </summary>
        [ColumnAttribute("IdEtni"), Description("Etnia")]
        public int? IdEtnia { get; set; }

        /// <summary>
        /// Naturalidade and Nacionalidade stay bare ids, and this class declares no object for
        /// them.
        /// </summary>
        [ColumnAttribute("IdNatu"), Description("Naturalidade")]
        public int? IdNaturalidade { get; set; }

        [ColumnAttribute("IdNaci"), Description("Nacionalidade")]
        public int? IdNacionalidade { get; set; }
        
        [ColumnAttribute("NomMae"), Description("Nome da Mãe")]
        public string NomeMae { get; set; }

        [ColumnAttribute("NomPai"), Description("Nome do Pai")]
        public string NomePai { get; set; }

        [ColumnAttribute("TipSexo"), Description("Sexo")]
        public EnumTipoSexo Sexo { get; set; }

        /// <summary>
        /// Virtual, so a derived type may override its accessors.
        /// </summary>
        [ForeignKeyAttribute("IdEtnia"), Description("Etnia"), LazyLoad]
        public virtual Etnia Etnia { get; set; }

        [ColumnAttribute("IdEstaCivi"), Description("Estado Civíl")]
        public EnumTipoEstadoCivil EstadoCivil { get; set; }

        [ColumnAttribute("IdRacaCor"), Description("Raça/Cor")]
        public EnumTipoRacaCor RacaCor { get; set; }

        [ColumnAttribute("IdGrauEscoTipo"), Description("Grau de Escolaridade")]
        public EnumTipoGrauEscolaridade GrauEscolaridadeTipo { get; set; }

        [ColumnAttribute("IdTipoSang"), Description("Tipo Sanguineo")]
        public EnumTipoSanguineo TipoSanguineo { get; set; }
    }
}
