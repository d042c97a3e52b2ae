/*
 * Bidding modalities. Each member after Indefinido has a short Sigla code and an uppercase
 * Description label, so one value has two text forms. Indefinido is 0 and has neither attribute,
 * so reading either attribute from it finds nothing.
 */
using System.ComponentModel;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Modalidade de licitação.
    /// </summary>
    public enum EnumModalidade
    {
        /// <summary>
        /// Default for an unset field, and the only member with no attributes.
        /// </summary>
        Indefinido = 0,
        [Sigla("CO-C")]
        [Description("CONVITE / COMPRAS/SERVIÇOS")]
        ConviteComprasServicos = 1,
        [Sigla("CO-O")]
        [Description("CONVITE / OBRAS")]
        ConviteObras = 2,
        [Sigla("CP-C")]
        [Description("CONCORRÊNCIA PÚBLICA / COMPRAS/SERVIÇOS")]
        ConcorrenciaPublicaComprasServicos = 3,
        [Sigla("CP-O")]
        [Description("CONCORRÊNCIA PÚBLICA / OBRAS")]
        ComcorrenciaPublicaObras = 4,
        /// <summary>
        /// Dispensa has its own Sigla here, separate from the compras and obras variants at 7 and
        /// 8, which use the IS prefix.
        /// </summary>
        [Sigla("DISP")]
        [Description("DISPENSA DE LICITAÇÃO")]
        DispensaDeLicitacao = 5,
        [Sigla("IN-G")]
        [Description("INEXIGIBILIDADE")]
        Inexigibilidade = 6,
        /// <summary>
        /// The Sigla prefix IS differs from the DISP used by member 5, although both labels begin
        /// with DISPENSA.
        /// </summary>
        [Sigla("IS-C")]
        [Description("DISPENSA DE LICITAÇÃO / COMPRAS / SERVIÇOS")]
        DispensaDeLicitacaoComprasServicos = 7,
        [Sigla("IS-O")]
        [Description("DISPENSA DE LICITAÇÃO / OBRAS")]
        DispensaDeLicitacaoObras = 8,
        [Sigla("PR-E")]
        [Description("PREGÃO ELETRÔNICO")]
        PregaoEletronico = 9,
        [Sigla("PR-G")]
        [Description("PREGÃO PRESENCIAL")]
        PregaoPresencial = 10,
        [Sigla("TP-C")]
        [Description("TOMADA DE PREÇOS / COMPRAS/SERVIÇOS")]
        TomadaDePrecosComprasServicos = 11,
        [Sigla("TP-O")]
        [Description("TOMADA DE PREÇOS / OBRAS")]
        TomadaDePrecosObras = 12
    }
}
