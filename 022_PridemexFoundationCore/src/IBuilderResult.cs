using System;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface do Builder de mensagens de resultado
    /// </summary>
    public interface IBuilderResult
    {
        /// <summary>
        /// Adiciona mensagem de erro
        /// </summary>
        /// <param name="ex"></param>
        void AddErro(Exception ex);

        /// <summary>
        /// Adiciona mensagem ao resultado
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="mensagem"></param>
        void AddMensagem(EnumTipoResultado tipo, string mensagem);
    }
}
