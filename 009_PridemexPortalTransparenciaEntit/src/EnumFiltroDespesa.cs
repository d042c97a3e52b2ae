using System.ComponentModel;

namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumFiltroDespesa
    {
        [Description("TODOS")]
        Todos = 1,
        [Description("ÓRGÃO")]
        Orgao = 2,
        [Description("SUB-FUNÇÕES")]
        SubFuncoes = 3,
        [Description("PROGRAMA")]
        Programa = 4,
        [Description("AÇÃO")]
        Acao = 5,
        [Description("CATEGORIA")]
        Categoria = 6,
        [Description("FONTE DE RECURSOS")]
        FonteDeRecursos = 7
    }
}
