/*
 * Adds columns to an ASPxListBox from parallel strings, taking field name, caption and width for
 * each index i from the same position.
 */
using System;
using System.Linq;
using DevExpress.Web.ASPxEditors;
using Pridemex.NewFramework;

namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Extensões para manipular a ASPxListBox
    /// </summary>
    public static class ASPxListBoxExtensions
    {
        public static void AddColumns(this ASPxListBox controle, string fieldNames, string captions, string widths)
        {
            // An empty fieldNames adds nothing. The count of entries from GetProperties decides
            // how many columns are added.
            if (fieldNames.IsNotEmpty())
            {
                var listFields = fieldNames.GetProperties();
                if (listFields.Count() > 0)
                {
                    for (int i = 0; i < listFields.Count(); i++)
                    {
                        var fieldName = fieldNames.GetField(i);
                        var caption = captions.GetField(i);
                        var width = widths.GetWidth(i);
                        controle.Columns.Add(fieldName, caption, width);
                    }
                }
            }
        }
    }
}
