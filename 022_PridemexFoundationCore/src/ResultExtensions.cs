/*
 * Join copies another Result's messages into this one and ignores a null other; Throw turns a
 * failed result bag back into an exception.
 */
using System;
using System.Linq;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core {
    public static class ResultExtensions {

        public static void Join(this Result value, Result other) {
            if (other.IsNotNull()) {
                var otherMensagens = other.GetMensagens();
                value.AddMensagem(otherMensagens);
            }
        }

        /// <summary>
        /// Only the first message of an Erro or Alerta result is thrown, wrapping its Erro as
        /// inner; an Erro of another type, or null, gives a plain Exception.
        /// </summary>
        public static void Throw(this IResultBag<Result> result) {
            if (result.Resultado.Tipo == EnumTipoResultado.Erro ||
                result.Resultado.Tipo == EnumTipoResultado.Alerta) {
                var message = result.Resultado.GetMensagens().FirstOrDefault();
                if (message.IsNotNull()) {
                    if (message.Erro is DataException)
                        throw new DataException(message.Mensagem, message.Erro);
                    if (message.Erro is BusinessException)
                        throw new BusinessException(message.Mensagem, message.Erro);
                    if (message.Erro is ValidatorException)
                        throw new ValidatorException(message.Mensagem, message.Erro);
                    
                    throw new Exception(message.Mensagem, message.Erro);
                }
            }
        }

    }
}
