/*
 * Collects outcome messages into a TResult that the constructor creates by reflection and
 * Resultado exposes. AddErro turns a caught exception into messages according to its type. The
 * non-generic BuilderResult fixes TResult to Result.
 */
using System;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core.Resource;

namespace Pridemex.Foundation.Core
{
    public class BuilderResult<TResult> : IBuilderResult, IResultBag<TResult> where TResult : IResult
    {
        private readonly TResult _resultado;

        public BuilderResult()
        {
            _resultado = Reflector.CreateInstance<TResult>();
        }

        public TResult Resultado { get { return _resultado; } }

        public virtual void AddMensagem(EnumTipoResultado tipo, string mensagem)
        {
            _resultado.AddMensagem(tipo, mensagem);
        }
        /// <summary>
        /// Type tests run in order. DataException becomes an Erro carrying the base exception.
        /// BusinessException becomes a single Alerta. ValidatorException becomes one Alerta per
        /// entry in Errors, so none if Errors is empty. Any other exception becomes an Erro that
        /// carries the base exception but shows the generic resource text instead of ex.Message.
        /// </summary>
        public virtual void AddErro(Exception ex)
        {
            if (ex is DataException)
            {
                _resultado.AddMensagem(EnumTipoResultado.Erro, ex.Message, ex.GetBaseException());
            }
            else if (ex is BusinessException)
            {
                _resultado.AddMensagem(EnumTipoResultado.Alerta, ex.Message);
            }
            else if (ex is ValidatorException)
            {
                var valEx = ex.CastAs<ValidatorException>();
                foreach (var err in valEx.Errors)
                {
                    _resultado.AddMensagem(EnumTipoResultado.Alerta, err);
                }
            }
            else
            {
                _resultado.AddMensagem(EnumTipoResultado.Erro, ResourceMessages.Error, ex.GetBaseException());
            }
        }
    }

    public class BuilderResult : BuilderResult<Result>
    {

    }
}
