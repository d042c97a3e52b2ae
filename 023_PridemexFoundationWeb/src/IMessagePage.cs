/*
 * The contract a page implements to show messages; BaseUserControl forwards every one of its calls
 * here. Messages come from a Result, from a type plus text, or as a confirmation prompt. Each
 * callback comes in two forms, an Action or a MessageCommandEventHandler, for confirm and,
 * optionally, cancel.
 */
using System;

using Pridemex.Foundation.Core;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Foundation.Web
{
    public interface IMessagePage
    {
        //Exibe mensagem baseado em Result
        void ExibeMensagem(Result resultado, bool isExibeSucesso);
        /// <summary>
        /// isExibeSucesso is required here; any default comes only from the caller's wrapper.
        /// </summary>
        void ExibeMensagem(Result resultado, Action eventConfirm, bool isExibeSucesso);
        void ExibeMensagem(Result resultado, MessageCommandEventHandler eventConfirm, bool isExibeSucesso);
        //Exibe mensagem baseado Tipo Result e Mensagem
        void ExibeMensagem(EnumTipoResultado tipo, string mensagem);
        void ExibeMensagem(EnumTipoResultado tipo, string mensagem, Action eventConfirm);
        void ExibeMensagem(EnumTipoResultado tipo, string mensagem, MessageCommandEventHandler eventConfirm);
        //EventConfirm
        void ExibeMensagemConfirmacao(string mensagem, Action eventConfirm);
        void ExibeMensagemConfirmacao(string mensagem, MessageCommandEventHandler eventConfirm);
        //EventConfirm/Cancela
        void ExibeMensagemConfirmacao(string mensagem, Action eventConfirm, Action eventCancel);
        void ExibeMensagemConfirmacao(string mensagem, MessageCommandEventHandler eventConfirm, MessageCommandEventHandler eventCancel);
    }
}
