/*
 * Maps result types between the core EnumTipoResultado, the web EnumWebResultType and the dialog's
 * EnumMessageType. It also turns a Result into a WebResult or into a message string joined with
 * the HTML line break "<br>". GetWebResult combines the type mapping with that string.
 * GetWebErrorString yields text only for results that are not Sucesso.
 */
using System.Web;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Foundation.Web
{
    /// <summary>
    /// Values are fixed from 0 to 4; NONE is 0, so it is also the default value of the enum.
    /// </summary>
    public enum EnumWebResultType
    {
        NONE    = 0,
        SUCCESS = 1,
        ERROR   = 2,
        WARNING = 3,
        INFO    = 4,

    }

    public static class WebResultHelper
    {
        /// <summary>
        /// SUCCESS and NONE both map to EnumMessageType.Indefinido, so a success result gets no
        /// warning, info or error styling.
        /// </summary>
        public static EnumMessageType GetMessageType(this EnumWebResultType resultType)
        {
            switch(resultType)
            {
                case EnumWebResultType.WARNING:
                    return EnumMessageType.Warning;

                case EnumWebResultType.INFO:
                    return EnumMessageType.Info;

                case EnumWebResultType.ERROR:
                    return EnumMessageType.Error;

                default:
                    return EnumMessageType.Indefinido;
            }
        }

        /// <summary>
        /// Sucesso falls to the default and maps to EnumMessageType.Indefinido, the same as any
        /// unknown value.
        /// </summary>
        public static EnumMessageType GetMessageType(this EnumTipoResultado resultType)
        {
            switch (resultType)
            {
                case EnumTipoResultado.Alerta:
                    return EnumMessageType.Warning;

                case EnumTipoResultado.Info:
                    return EnumMessageType.Info;

                case EnumTipoResultado.Erro:
                    return EnumMessageType.Error;

                default:
                    return EnumMessageType.Indefinido;
            }
        }

        /// <summary>
        /// Unlike GetMessageType, Sucesso has its own target value here (SUCCESS). NONE is returned
        /// only for values not listed.
        /// </summary>
        public static EnumWebResultType GetWebResultType(this EnumTipoResultado resultType)
        {
            switch (resultType)
            {
                case EnumTipoResultado.Sucesso:
                    return EnumWebResultType.SUCCESS;

                case EnumTipoResultado.Erro:
                    return EnumWebResultType.ERROR;

                case EnumTipoResultado.Alerta:
                    return EnumWebResultType.WARNING;

                case EnumTipoResultado.Info:
                    return EnumWebResultType.INFO;

                default:
                    return EnumWebResultType.NONE;                    
            }
        }

        /// <summary>
        /// There is no null check, so result must be non-null before result.Tipo is read.
        /// </summary>
        public static WebResult GetWebResult(this Result result)
        {
            return new WebResult(result.Tipo.GetWebResultType(), result.GetWebMessageString());
        }

        public static string GetWebMessageString(this Result result)
        {
            // Passes the HTML line break "<br>" to GetMensagem.
            return result.GetMensagem("<br>");
        }

        public static string GetWebErrorString(this Result result)
        {
            // A null result or a Sucesso result yields string.Empty. For example, an Erro result
            // returns its "<br>"-joined messages, while a Sucesso result returns "".
            return (result.IsNotNull() && result.Tipo != EnumTipoResultado.Sucesso ? result.GetWebMessageString() : string.Empty);
        }
    }
}
