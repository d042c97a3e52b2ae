using System;
using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Tipo de ficha.
    /// </summary>
    [Serializable()]
    public enum EnumTipoFicha
    {
        Indefinido = 0,
        [Description("TODOS")]
        Todos = 1,
        [Description("ORÇAMENTÁRIO")]
        Orcamentario = 2,
        [Description("EXTRAORÇAMENTÁRIO")]
        Extraorcamentario = 3,
        [Description("RESTOS A PAGAR")]
        RestosAPagar = 4,
        [Description("ORÇAMENTÁRIA - FOLHA")]
        OrcamentariaFolha = 5,
        [Description("ORÇAMENTÁRIA - INVESTIMENTOS")]
        OrcamentariaInvestimentos = 6,
        [Description("ADMINISTRATIVA / EXTRAORÇAMENTÁRIA")]
        AdministrativaExtraOrcamentaria = 7
    }
}
