/*
 * Formats a Brazilian CPF or CNPJ number from digits. Text longer than 11 characters is treated as
 * a CNPJ, left-padded with zeros to 14 and shaped "00.000.000/0000-00"; anything else is treated
 * as a CPF, padded to 11 and shaped "000.000.000-00".
 */
using System;

namespace Pridemex.Framework.Base.Util
{
    public static class Formatacao
    {
        public static String FormatarCpfCnpj(Nullable<decimal> documento)
        {
            // A null value converts to an empty string, which formats as "000.000.000-00".
            return FormatarCpfCnpj(documento.ToString());
        }

        public static String FormatarCpfCnpj(String documento)
        {
            String resultado;
            if (documento.Length > 11)
            {
                resultado = documento.PadLeft(14, '0');
                resultado = resultado.Substring(0, 2) + "."
                          + resultado.Substring(2, 3) + "."
                          + resultado.Substring(5, 3) + "/"
                          + resultado.Substring(8, 4) + "-"
                          + resultado.Substring(12, 2);
            }
            else
            {
                // Example: "12345678901" gives "123.456.789-01", and "191" pads to "00000000191",
                // giving "000.000.001-91".
                resultado = documento.PadLeft(11, '0');
                resultado = resultado.Substring(0, 3) + "."
                          + resultado.Substring(3, 3) + "."
                          + resultado.Substring(6, 3) + "-"
                          + resultado.Substring(9, 2);
            }
            return resultado;
        }
    }
}
