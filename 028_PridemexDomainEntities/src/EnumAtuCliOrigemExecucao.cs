/*
 * Tells whether a run was started by AtuCli (0) or by the system (1).
 */
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumAtuCliOrigemExecucao
    {
        [Description("Iniciado pelo AtuCli")]
        AtuCli = 0,

        [Description("Iniciado pelo Sistema")]
        Sistema = 1,
    }
}
