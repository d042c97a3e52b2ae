/*
 * Looks up the register and authorization services in the IoC container. Either method throws
 * BusinessException when nothing can be resolved, so callers get a non-null service or an
 * exception.
 */
using System;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
    public static class PridemexFactory
    {
        public static IRegisterService GetRegister()
        {
            IRegisterService register = null;

            // A resolve failure is logged and swallowed, so register stays null and the check
            // below turns it into a BusinessException.
            try
            {
                register = IoC.Resolve<IRegisterServiceAdapter>();
            }
            catch (Exception e)
            {
                Pridemex.Foundation.Core.Log.LogHelper.Log("Não foi possível conectar no RegisterService ou não está conectado.", e);
            }
            
            if (register.IsNull())
            {
                throw new BusinessException("Não foi encontrado nenhum RegisterService.");
            }

            return register;
        }

        public static IAuthorizationService GetAuthorization()
        {
            IAuthorizationService authorization = null;

            // When the adapter cannot be resolved, any plain IAuthorizationService registration is
            // tried instead. If that also finds nothing, the null check below throws.
            try
            {
                authorization = IoC.Resolve<IAuthorizationServiceAdapter>();
            }
            catch (Exception)
            {
                authorization = IoC.TryResolve<IAuthorizationService>();
            }

            if (authorization.IsNull())
            {
                throw new BusinessException("Não foi encontrado nenhum AuthorizationService.");
            }

            return authorization;
        }
    }
}
