/*
 * Lifecycle states of a parameter record. Sigla supplies a one-letter code and XmlEnum the XML
 * name; the validator accepts only certain states per operation.
 */
using System.Xml.Serialization;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Security
{
    public enum EnumSituacaoPridemexParam
    {
        [Sigla("N")]
        [XmlEnum("NOVO")]
        Novo = 0,

        [Sigla("A")]
        [XmlEnum("VALIDO")]
        Valido = 1,

        [Sigla("B")]
        [XmlEnum("BLOQUEADO")]
        Bloqueado = 2,

        [Sigla("I")]
        [XmlEnum("INVALIDO")]
        Invalido = 3,
    }
}
