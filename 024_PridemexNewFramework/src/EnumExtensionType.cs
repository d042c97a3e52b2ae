/*
 * File extension choices, each kept without its dot in Description, e.g. JPG gives "jpg".
 */
using System.ComponentModel;

namespace Pridemex.NewFramework
{
    public enum EnumExtensionType
    {
        [Description("txt")]
        TXT,
        [Description("pdf")]
        PDF,
        [Description("xls")]
        XLS,
        [Description("jpg")]
        JPG,
        [Description("csv")]
        CSV,
    }
}
