/*
 * Collects result messages and works out one overall outcome from them. Tipo is the highest-ranked
 * message type by enum order, or Sucesso when there are none. IsSucesso accepts Sucesso and Info.
 * GetMensagens and GetMensagem return only messages of that top type. Result<T> and ListResult<T>
 * add a payload and take over an existing result through Join.
 */
using Pridemex.NewFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.Foundation.Core
{
    public class Result : IResult<ResultMessage>, IResult
    {
        #region Constructors

        public Result()
        {
            _mensagens = new List<ResultMessage>();
        }
        
        #endregion
        
        #region Propriedades

        public EnumTipoResultado Tipo
        {
            get
            {
                var result = EnumTipoResultado.Sucesso;

                if (_mensagens.Count > 0)
                {
                    // Sorting by Tipo descending makes the largest enum value win. The
                    // ResultMessage fallback is never reached, since Count is checked first.
                    result = _mensagens.OrderByDescending(x => x.Tipo).FirstOrDefault(new ResultMessage()).Tipo;
                }

                return result;
            }
        }

        public Boolean IsSucesso
        {
            get { return (this.Tipo == EnumTipoResultado.Sucesso || this.Tipo == EnumTipoResultado.Info); }
        }

        #endregion

        #region Métodos

        private IList<ResultMessage> _mensagens;

        public void AddMensagem(IEnumerable<ResultMessage> mensagens)
        {
            foreach (var mensagem in mensagens)
            {
                this.AddMensagem(mensagem);
            }
        }

        public void AddMensagem(ResultMessage mensagem)
        {
            // Null messages and those with empty text are dropped, so they never affect Tipo.
            if (mensagem.IsNotNull() && mensagem.Mensagem.IsNotEmpty())
            {
                _mensagens.Add(mensagem);
            }
        }

        public void AddMensagem(EnumTipoResultado tipo, String mensagem)
        {
            var m = new ResultMessage(tipo, mensagem);

            this.AddMensagem(m);
        }

        public void AddMensagem(EnumTipoResultado tipo, String mensagem, Exception erro)
        {
            var m = new ResultMessage(tipo, mensagem, erro);

            this.AddMensagem(m);
        }

        /// <summary>
        /// Retorna a lista de mensagens a partir do tipo de resultado
        /// </summary>
        /// <param name="separator">separador da mensagem</param>
        public String GetMensagem(String separator = null)
        {
            var msgs = GetMensagens();

            // Joins only the top-type messages; the separator is passed on as given, null
            // included.
            return msgs.JoinWith(x => x.Mensagem, separator);
        }

        public IList<ResultMessage> GetMensagens()
        {
            var tipo = this.Tipo;

            // Lower-ranked messages stay stored but are left out here. With one warning and one
            // error, only the error comes back when the error's enum value is higher.
            return _mensagens.Where(x => x.Tipo == tipo).ToList();
        }

        #endregion
    }
    
    public class Result<T> : Result
    {
        /// <summary>
        /// base() creates the message list before Join runs with the given result.
        /// </summary>
        public Result(Result result) : 
            base()
        {
            this.Join(result);
        }

        public T Item { get; set; }
    }

    public class ListResult<T> : Result
    {
        public ListResult(Result result) :
            base()
        {
            // Itens is set before Join so the list exists whatever Join does.
            this.Itens = new List<T>();

            this.Join(result);
        }

        public IList<T> Itens { get; set; }
    }
}
