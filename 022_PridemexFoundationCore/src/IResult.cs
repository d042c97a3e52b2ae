using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface do tipo resultado.
    /// Deve ser implementada por todos os serviços que retornam TODA vez um Resultado apenas.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Tipo de retorno do qual possui menor prioridade no resultado do Result.
        /// Para consultar o tipo de mensagem que possui maior prioridade deve ser utilizado a propriedade Result.Tipo.
        /// </summary>
        EnumTipoResultado Tipo { get; }

        /// <summary>
        /// Propriedade que indica se a oepração foi exitosa ou se obteve alerta.
        /// </summary>
        bool IsSucesso { get; }

        /// <summary>
        /// Método para adicionar mensagem no resultado.
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="mensagem"></param>
        void AddMensagem(EnumTipoResultado tipo, string mensagem);

        /// <summary>
        /// Método para adicionar mensagem com erro no resultado.
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="mensagem"></param>
        /// <param name="erro"></param>
        void AddMensagem(EnumTipoResultado tipo, string mensagem, Exception erro);

        /// <summary>
        /// Obtém a mensagem de retorno possível de ser exibida ao usuário.
        /// </summary>
        /// <param name="separador"></param>
        /// <returns></returns>
        string GetMensagem([Optional] string separador);
    }

    /// <summary>
    /// Interface do tipo resultado com mensagens tipadas.
    /// </summary>
    /// <typeparam name="TMessage"></typeparam>
    public interface IResult<TMessage> : IResult
    {
        /// <summary>
        /// Obtém a lista de mensagens do resultado.
        /// </summary>
        /// <returns></returns>
        IList<TMessage> GetMensagens();
    }
}
