using System;

namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Interface de uso para mensagem no resultado.
    /// Uma mensagem possui um tipo que serve para indicar o grau de importância da mensagem. Desta forma é possível
    /// diferenciar mensagens de erro de alerta informativo e de sucesso. Uma interface deve ser possuir uma lista de mensagens.
    /// Serve como base para uso do IResult.
    /// </summary>
    public interface IResultMessage
    {
        /// <summary>
        /// O tipo de mensagem.
        /// </summary>
        EnumTipoResultado Tipo { get; }

        /// <summary>
        /// Caso a mensagem possua uma exception, esta deve ser exibida ao detalhe de erro no resultado.
        /// </summary>
        Exception Erro { get; }

        /// <summary>
        /// Mensagem de importância.
        /// </summary>
        string Mensagem { get; }
    }
}
