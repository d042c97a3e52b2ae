/*
 * Types of professional council. Each member is named by an acronym and described by its
 * professional field, and it carries that same acronym as its Sigla. Indefinido (0) is the only
 * member without a Sigla.
 */
using Pridemex.Foundation.Core;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumTipoConselho
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,

        [Description("MEDICINA"), Foundation.Core.Sigla("CRM")]
        CRM = 1,

        [Description("MEDICINA VERTERINARIA"), Foundation.Core.Sigla("CRMV")]
        CRMV = 2,

        [Description("FARMACIA"), Foundation.Core.Sigla("CRF")]
        CRF = 3,

        [Description("NUTRICAO"), Foundation.Core.Sigla("CRN")]
        CRN = 4,

        [Description("ODONTOLOGIA"), Foundation.Core.Sigla("CRO")]
        CRO = 5,

        [Description("PSICOLOGIA"), Foundation.Core.Sigla("CRP")]
        CRP = 6,

        /// <summary>
        /// One member covers both physiotherapy and therapy, so the two fields are not separate
        /// values.
        /// </summary>
        [Description("FISIOTERAPIA E TERAPIA"), Foundation.Core.Sigla("CREFITO")]
        CREFITO = 7,

        [Description("FONOAUDILOGIA"), Foundation.Core.Sigla("CREFA")]
        CREFA = 8,

        [Description("EDUCACAO FISICA"), Foundation.Core.Sigla("CREF")]
        CREF = 9,

        [Description("ENFERMAGEM"), Foundation.Core.Sigla("COREN")]
        COREN = 10,

        /// <summary>
        /// Registration with the health ministry, listed alongside the councils with the same Sigla
        /// scheme.
        /// </summary>
        [Description("REGISTRO DO MINISTERIO DA SAUDE"), Foundation.Core.Sigla("RMS")]
        RMS = 11,
    }
}
