/*
 * A single outcome message: its type, its text and an optional exception. All three are set only
 * through constructors, because the setters are private. The parameterless form marks the type
 * Indefinido. The copy constructor reads every field from another IResultMessage, so a null source
 * throws NullReferenceException.
 */
using System;

namespace Pridemex.Foundation.Core
{
    public class ResultMessage : IResultMessage
    {
        #region Propriedades

        private EnumTipoResultado _tipo;
        private Exception _erro;
        private String _mensagem;

        public EnumTipoResultado Tipo
        {
            get { return _tipo; }
            private set { _tipo = value; }
        }

        public Exception Erro
        {
            get { return _erro; }
            private set { _erro = value; }
        } 

        public String Mensagem
        {
            get { return _mensagem; }
            private set { _mensagem = value; }
        }

        #endregion

        #region Construtores

        public ResultMessage()
        {
            // Indefinido marks a message with no type; Result uses such an instance as its sort
            // fallback.
            this._tipo = EnumTipoResultado.Indefinido;
        }

        public ResultMessage(EnumTipoResultado tipo, String mensagem)
        {
            this._tipo = tipo;
            this._mensagem = mensagem;
        }

        /// <summary>
        /// Same as the two-argument form, with the exception kept for later inspection through
        /// Erro.
        /// </summary>
        public ResultMessage(EnumTipoResultado tipo, String mensagem, Exception erro)
        {
            this._tipo = tipo;
            this._mensagem = mensagem;
            this._erro = erro;
        }

        public ResultMessage(IResultMessage result)
        {
            this._tipo = result.Tipo;
            this._erro = result.Erro;
            this._mensagem = result.Mensagem;
        }


        #endregion
    }
}
