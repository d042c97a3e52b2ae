/*
 * Extension helpers that fill a MessageDialog's caption, text and type, attach confirm and cancel
 * handling, and show it; each does nothing when the control is null. The string overloads set
 * ConfirmEvent and CancelEvent. The Action overloads subscribe lambdas to the Confirm and Cancel
 * events. ShowListMessage shows ResultMessage items in a two-column grid.
 */
using System;
using System.Collections.Generic;

using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Foundation.Web
{
    static class WebMessageHelper
    {
        #region ExibeMensage
        public static void ShowMessage(this MessageDialog control, string caption, string message, EnumMessageType type, string eventConfirm)
        {
            if (control.IsNotNull())
            {
                control.Caption = caption;
                control.Message = message;
                control.MessageType = type;
                control.ConfirmEvent = eventConfirm;
                control.Show();
            }
        }

        public static void ShowMessage(this MessageDialog control, string caption, string message, EnumMessageType type, Action eventConfirm)
        {
            if (control.IsNotNull())
            {
                control.Caption = caption;
                control.Message = message;
                control.MessageType = type;

                // The lambda is added, not replacing earlier handlers, so showing the same dialog
                // again adds another handler. eventConfirm is not checked for null; it is invoked
                // only when Confirm fires.
                control.Confirm += (x, y) => eventConfirm();
                control.Show();
            }
        }

        public static void ShowMessage(this MessageDialog control, string caption, string message, EnumMessageType type, string eventConfirm, string eventCancel)
        {
            if (control.IsNotNull())
            {
                control.Caption = caption;
                control.Message = message;
                control.MessageType = type;
                control.ConfirmEvent = eventConfirm;
                control.CancelEvent = eventCancel;
                control.Show();
            }
        }

        public static void ShowMessage(this MessageDialog control, string caption, string message, EnumMessageType type, Action eventConfirm, Action eventCancel)
        {
            if (control.IsNotNull())
            {
                control.Caption = caption;
                control.Message = message;
                control.MessageType = type;
                control.Confirm += (x, y) => eventConfirm();
                // Confirm and Cancel get separate lambdas, so each Action runs only for its own
                // event.
                control.Cancel += (x, y) => eventCancel();
                control.Show();
            }
        }

        /// <summary>
        /// Not declared with this, so it is called as WebMessageHelper.ShowListMessage(control,
        /// items) rather than as an extension.
        /// </summary>
        public static void ShowListMessage(ListMessageDialog control, IEnumerable<ResultMessage> mensagens)
        {
            if (control.IsNotNull())
            {
                control.Caption = "Atenção";
                control.AutoGenerateColumns = false;
                // Captions, field names and widths are pipe-separated lists matched by position.
                // Tipo gets 20% and Mensagem 80%, and they are read from each ResultMessage by
                // those field names.
                control.ColumnCaption = "Tipo|Mensagem";
                control.ColumnFieldName = "Tipo|Mensagem";
                control.ColumnWidth = "20%|80%";
                control.Source = mensagens;
                control.Show();
            }
        }
        #endregion
    }
}
