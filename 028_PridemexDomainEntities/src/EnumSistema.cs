/*
 * Identifies the systems of the suite, numbered 0 to 25. Each has an upper-case description, and
 * every member except 0 has a four-character Sigla code.
 */
using Pridemex.Foundation.Core;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumSistema
    {
        [Description("TODOS")]
        Indefinido = 0,

        [Description("ALMOXARIFADO"), Sigla("ALMO")]
        Almoxarifado = 1,

        [Description("COMPRAS"), Sigla("COMP")]
        Compras = 2,

        [Description("FOLHA"), Sigla("FOLH")]
        Folha = 3,

        /// <summary>
        /// The Sigla has a trailing space so that, like every other Sigla, it is four characters
        /// long.
        /// </summary>
        [Description("ISS"), Sigla("ISS ")]
        ISS = 4,

        [Description("IPTU"), Sigla("IPTU")]
        IPTU = 5,

        [Description("SANEAMENTO"), Sigla("SANE")]
        Saneamento = 6,

        [Description("FAED"), Sigla("FAED")]
        FAED = 7,

        [Description("BIBLIOTECA"), Sigla("BIBL")]
        Biblioteca = 8,

        [Description("SAUDE"), Sigla("SAUD")]
        Saude = 9,

        [Description("MALADIRETA"), Sigla("MDIR")]
        MalaDireta = 10,

        /// <summary>
        /// LEIS does not follow from the name or description, so a lookup by Sigla must use the
        /// string exactly as written here.
        /// </summary>
        [Description("BANCOLEI"), Sigla("LEIS")]
        BancoLei = 11,

        [Description("GERENCIAL"), Sigla("GERE")]
        Gerencial = 12,

        [Description("LEGISLATIVO"), Sigla("LEGI")]
        Legislativo = 13,

        [Description("FROTA"), Sigla("FROT")]
        Frota = 14,

        [Description("CEMITERIO"), Sigla("CEMI")]
        Cemiterio = 15,

        [Description("PROTOCOLO"), Sigla("PROT")]
        Protocolo = 16,

        [Description("OUVIDORIA"), Sigla("OUVI")]
        Ouvidoria = 17,

        [Description("PATRIMONIO"), Sigla("PATR")]
        Patrimonio = 18,

        [Description("CONTABILIDADE"), Sigla("CONT")]
        Contabilidade = 19,

        [Description("OBRAS"), Sigla("OBRA")]
        Obras = 20,

        [Description("PREVIDENCIARIO"), Sigla("PREV")]
        Previdenciario = 21,

        [Description("EDUCACAO"), Sigla("EDUC")]
        Educacao = 22,

        [Description("PORTAL DA TRANSPARENCIA"), Sigla("PORT")]
        PortalTransparencia = 23,

        /// <summary>
        /// AJUI is not derived from the name either; a Sigla must be matched exactly, not rebuilt
        /// from the description.
        /// </summary>
        [Description("EXECUCAO FISCAL"), Sigla("AJUI")]
        ExecucaoFiscal = 24,

        [Description("DIVIDA ATIVAO"), Sigla("DVAT")]
        DividaAtiva = 25
    }
}
