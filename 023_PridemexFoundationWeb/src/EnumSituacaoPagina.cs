/*
 * Page states as combinable bit flags; Inativo is the value with no flag set.
 */
using System;

namespace Pridemex.Foundation.Web
{
    [Flags]
    public enum EnumSituacaoPagina
    {
        Inativo = 0,
        Consulta = 1,
        Cadastro = 2,
        Alteracao = 4,
        Bloqueado = 8
    }
}
