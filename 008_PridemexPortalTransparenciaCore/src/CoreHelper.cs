/*
 * Date helpers, plus a check that a user's login is free, looked up through a repository taken
 * from the IoC container.
 */
namespace Pridemex.PortalTransparencia.Core
{
    using System;

    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Identity;
    using Pridemex.NewFramework;

    public static class DateHelper
    {
        public static DateTime MinDateValid()
        {
            // Day-first and month-first cultures both read this as 1 January 1900.
            return DateTime.Parse("01/01/1900");
        }

        public static long DataEmMilisegundos(this DateTime data)
        {
            // Counts from midnight on 31 December 1969, so 1 January 1970 gives 86,400,000.
            return (long)(data - new DateTime(1969, 12, 31)).TotalMilliseconds;
        }
    }

    public static class UsuarioHelper
    {
        public static bool IsLoginValido(this Usuario e)
        {
            var usuarioRepository = Pridemex.NewFramework.IoC.TryResolve<IUsuarioRepository>();

            if (usuarioRepository.IsNotNull())
            {
                // True only when no user already has this login.
                return !usuarioRepository.ObterPorLogin(e.Login).IsNotNull();
            }

            // If the repository can't be resolved, the login is treated as invalid.
            return false;
        }
    }

}
