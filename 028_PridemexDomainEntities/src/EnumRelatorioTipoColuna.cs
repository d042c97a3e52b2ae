/*
 * Data types a report column can have: text 0, number 1, currency 2, date-time 3 and boolean 4. An
 * unset value defaults to Texto.
 */
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumRelatorioTipoColuna
    {
        [Description("Texto")]
        Texto = 0,

        [Description("Número")]
        Numero = 1,

        [Description("Moeda")]
        Moeda = 2,

        [Description("DataHora")]
        DataHora = 3,

        [Description("Booleano")]
        Booleano = 4
    }
}
