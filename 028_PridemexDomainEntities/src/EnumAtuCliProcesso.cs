/*
 * Lists AtuCli processes; tax calculation, valued 1, is the only one.
 */
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumAtuCliProcesso
    {
        [Description("Cálculo de Tributos")]
        CalculoTributario = 1,
    }
}
