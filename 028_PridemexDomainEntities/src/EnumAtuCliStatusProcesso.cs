/*
 * Status of an AtuCli process: waiting 0, running 1, concluded 2 and cancelled 3, each with a
 * Portuguese description.
 */
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumAtuCliStatusProcesso
    {
        [Description("Aguardando")]
        Aguardando = 0,

        [Description("Executando")]
        Executando = 1,

        [Description("Concluído")]
        Concluido = 2,

        [Description("Cancelado")]
        Cancelado = 3,
    }
}
