/*
 * Kinds of identity document, numbered 0 to 10, most with the document's acronym as description.
 */
using Pridemex.Foundation.Core;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    public enum EnumTipoDocumento
    {
        [Description("INDEFINIDO")]
        Indefinido = 0,

        [Description("RG")]
        RG = 1,

        [Description("IE")]
        IE = 2,

        [Description("IM")]
        IM = 3,

        [Description("RA")]
        RA = 4,

        [Description("CNH")]
        CNH = 5,

        [Description("CTPS")]
        CTPS = 6,

        [Description("TE")]
        TE = 7,

        [Description("PIS")]
        PIS = 8,

        /// <summary>
        /// The description differs from the member name here.
        /// </summary>
        [Description("CONSELHO CLASSE")]
        Conselho = 9,

        /// <summary>
        /// Has no Description attribute, unlike every other member.
        /// </summary>
        NIS = 10
    }
}
