using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de serviço de Autenticação
    /// </summary>
    public interface IAuthenticationFactory
    {
        /// <summary>
        /// Atribui a AuthToken
        /// </summary>
        /// <param name="token"></param>
        void SetAuthToken(IAuthToken token);

        /// <summary>
        /// Atribui a AuthToken a partir de uma string
        /// </summary>
        /// <param name="token"></param>
        void SetAuthToken(string token);

        /// <summary>
        /// Recupera AuthToken
        /// </summary>
        /// <returns></returns>
        IAuthToken GetAuthToken();

        /// <summary>
        /// Inicia a AuthToken
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        IAuthToken InitAuthToken(string username);

        /// <summary>
        /// Cria AuthToken
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        IAuthToken CreateAuthToken(string userName);

        /// <summary>
        /// Autentica o Usuário
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="values"></param>
        void Authenticate(string username, string password, IDictionary<string, object> values);
    }    
}
