/*
 * Static access to the IoC-registered authentication factory: reading the current token or user,
 * loading a token by its string, creating one, and checking expiry.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public static class AuthenticationHelper
    {
        public static IAuthToken GetAuthToken()
        {
            IAuthToken authToken = null;

            // Returns null when no factory is resolved or it holds no token.
            var authFactory = IoC.TryResolve<IAuthenticationFactory>();
            if (authFactory.IsNotNull())
            {
                authToken = authFactory.GetAuthToken();
            }

            return authToken;
        }

        public static T GetAuthToken<T>()
            where T : class, IAuthToken
        {
            // The cast throws if the held token is not a T.
            return (T)GetAuthToken();
        }

        public static string GetAuthenticatedUser()
        {
            // Empty string, not null, when there is no factory or no token.
            string u = string.Empty;

            var af = IoC.TryResolve<IAuthenticationFactory>();
            if (af.IsNotNull())
            {
                var at = af.GetAuthToken();
                u = at.IsNotNull() ? at.UserName : string.Empty;
            }

            return u;
        }

        public static void SetAuthToken(string token)
        {
            var authFactory = IoC.Resolve<IAuthenticationFactory>();
            authFactory.SetAuthToken(token);
        }

        public static IAuthToken CreateAuthToken(string username)
        {
            var authFactory = IoC.Resolve<IAuthenticationFactory>();
            return authFactory.CreateAuthToken(username);
        }

        public static bool HasExipired()
        {
            // Counts as expired unless a token exists whose ExpirationDate is not earlier than the
            // current time.
            bool expired = true;
            var authFactory = IoC.Resolve<IAuthenticationFactory>();

            if (authFactory.IsNotNull())
            {
                var authToken = authFactory.GetAuthToken();
                expired = authToken.IsNull() || DateHelper.Now > authToken.ExpirationDate;
            }
            return expired;
        }
    }
}
