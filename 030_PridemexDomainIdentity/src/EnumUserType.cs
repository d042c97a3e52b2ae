/*
 * User levels from 0 to 3, each with a display description; UsuarioLogado derives one from the
 * user's id and from admin and master checks.
 */
namespace Pridemex.Domain.Identity
{
    using System.ComponentModel;

    /// <summary>
    /// Tipo de usuario
    /// </summary>
    public enum EnumUserType
    {
        [Description("ANONIMO")]
        Anonymous = 0,

        [Description("AUTENTICADO")]
        Authenticated = 1,

        [Description("ADMIN")]
        Admin = 2,

        [Description("ROOT")]
        Root = 3
    }
}
