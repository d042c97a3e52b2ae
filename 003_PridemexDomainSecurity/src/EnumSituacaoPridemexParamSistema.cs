/*
 * States of a system entry within the parameters: inactive, active or expired, each with a
 * one-letter Sigla code and an XmlEnum name.
 */
using System.Xml.Serialization;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Security
{
    public enum EnumSituacaoPridemexParamSistema
    {
        [Sigla("I")]
        [XmlEnum("INATIVO")]
        Inativo = 0,

        [Sigla("A")]
        [XmlEnum("ATIVO")]
        Ativo = 1,

        [Sigla("V")]
        [XmlEnum("VENCIDO")]
        Vencido = 2,
    }
}
