/*
 * Creates authentication tokens for a user and checks credentials by passing them to the user
 * business service, which it looks up through the IoC container on each call.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Identity
{
    public class AuthTokenFactory : AuthenticationFactory<AuthToken>, IAuthenticationFactory
    {
        public override IAuthToken InitAuthToken(string username)
        {
            var e = new AuthToken();
            e.UserName = username;
            // The expiration date comes from the base factory's GetExpirationDate.
            e.ExpirationDate = GetExpirationDate();
            e.ProductCode = DomainHelper.Sistema.Codigo;
            return e;
        }

        /// <summary>
        /// The values dictionary is never read; only the username and password reach Autenticar.
        /// </summary>
        public override void Authenticate(string username, string password, IDictionary<string, object> values)
        {
            var business = IoC.Resolve<IUsuarioBusiness>();
            business.Autenticar(username, password);
        }
    }
}
