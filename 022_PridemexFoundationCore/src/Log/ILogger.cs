using System;

namespace Pridemex.Foundation.Core.Log
{
    /// <summary>
    /// Interface de uso para Logger.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logar mensagem.
        /// </summary>
        /// <param name="message">Mensagem a ser logada.</param> 
        void Log(string message);

        /// <summary>
        /// Logar mensagem com erro.
        /// </summary>
        /// <param name="message">Mensagem a ser logada.</param> 
        /// <param name="ex">Execeção gerada.</param> 
        void Log(string message, Exception ex);

        /// <summary>
        /// Logar mensagem com erro.
        /// </summary>
        /// <param name="ex"></param>
        void Log(Exception ex);
    }
}
