using System;
using System.Runtime.Serialization;

namespace Pridemex.Foundation.Core
{

    /// <summary>
    /// Exceção visível para o usuário, onde a mensagem retornada é uma regra de negócio para prevenção de falhas na execusão do 
    /// sistema
    /// </summary>
    [Serializable]
    public class BusinessException : Exception
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BusinessException"/>
        /// </summary>
        public BusinessException()
        {
        }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BusinessException"/>
        /// </summary>
        /// <param name="message">Mensagem de erro que explica a razão da exceção</param>
        public BusinessException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BusinessException"/>
        /// </summary>
        /// <param name="message">Mensagem de erro que explica a razão da exceção</param>
        /// <param name="innerEx">A exceção causadora da exceção atual</param>
        public BusinessException(string message, Exception innerEx)
            : base(message, innerEx)
        {
        }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="BusinessException"/>
        /// </summary>
        /// <param name="info">Informações serializadas sobre a exceção.</param>
        /// <param name="context">Informações contextuais sobre a origem ou o destino.</param>
        protected BusinessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
