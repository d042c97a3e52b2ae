/*
 * Base for factories that issue, persist and hold one auth token of type T. CreateAuthToken sets
 * user name and expiry, derives the token string from both, saves it through AuthenticationManager
 * and caches it; SetAuthToken(string) instead loads a stored token by its string.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using System.Configuration;

namespace Pridemex.Foundation.Core
{
    public abstract class AuthenticationFactory<T> : IAuthenticationFactory
        where T : class, IAuthToken
    {
        private T _authToken;

        public abstract void Authenticate(string username, string password, IDictionary<string, object> values);

        public void SetAuthToken(IAuthToken authToken)
        {
            _authToken = (T)authToken;
        }

        public void SetAuthToken(string token)
        {
            var authManager = new AuthenticationManager();
            var r = authManager.GetRowDb<T>(token);
            // The lookup gives null when no row matches or the read fails, which clears the cached
            // token.
            SetAuthToken(r);
        }

        public IAuthToken GetAuthToken()
        {
            return _authToken;
        }

        public virtual IAuthToken InitAuthToken(string username)
        {
            var authToken = Reflector.CreateInstance<T>();
            authToken.ExpirationDate = GetExpirationDate();
            authToken.UserName = username;
            return authToken;
        }

        public IAuthToken CreateAuthToken(string username)
        {
            var authToken = (T)InitAuthToken(username);
            GenToken(authToken);

            var authManager = new AuthenticationManager();
            authManager.SaveDb(authToken);

            SetAuthToken(authToken);

            return authToken;
        }

        protected T GenToken(T authToken)
        {
            // The key is the user name followed by the expiry as 18 digits, so the user name and
            // expiry must be set before this runs.
            var key = authToken.UserName + authToken.ExpirationDate.ToString("yyyyMMddHHmmssffff");
            authToken.Token = TokenHelper.Create(EnumTokenType.GuidToken, key);
            return authToken;
        }

        protected DateTime GetExpirationDate()
        {
            // authTokenTimeout is in minutes, e.g. 30 gives now plus 30 minutes.
            return DateTime.Now.AddMinutes(ConfigurationManager.AppSettings["authTokenTimeout"].AsInt());
        }
    }
}
