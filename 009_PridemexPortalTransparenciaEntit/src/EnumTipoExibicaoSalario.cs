/*
 * Salary display choice: all figures, or only the base, net or gross salary. Values start at 1.
 */
using System.ComponentModel;


namespace Pridemex.PortalTransparencia.Entities
{
    public enum EnumTipoExibicaoSalario
    {
        [Description("TODOS")]
        Todos = 1,
        [Description("SALÁRIO BASE")]
        SalarioBase = 2,
        [Description("SALÁRIO LÍQUIDO")]
        SalarioLiquido = 3,
        [Description("SALÁRIO BRUTO")]
        SalarioBruto = 4
    }
}
