/*
 * Static string helpers: zero and character padding, a host URL builder, truncation of
 * comma-decimal numbers and a reversible digit substitution. Each method works only on its
 * arguments and shares no state.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;
using System.Data.Sql;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;






/// <summary>
/// Descrição resumida de clsFuncao
/// </summary>
public class clsFuncoes
{


    public clsFuncoes()
    {

    }

    #region "Funcoes visualELOQUI para progress ..."
    /// <summary>
    /// Prepends zeros until the text reaches tamanho; longer values come back unchanged.
    /// StrZero(42, 5) gives "00042". A minus sign counts toward the length and lands after the
    /// zeros: StrZero(-5, 3) gives "0-5".
    /// </summary>
    public static string StrZero(Int64 valor, int tamanho)
    {
        string sZeros = valor.ToString();
        for (int i = 0; i < tamanho - valor.ToString().Length; i++)
        {
            sZeros = "0" + sZeros;
        }
        return sZeros;
    }


    /// <summary>
    /// Prepends n copies of c and keeps the rightmost n characters, so s is left-padded or cut from
    /// the left. PadL("42", 5, "0") gives "00042" and PadL("123456", 4, "0") gives "3456"; a
    /// negative n makes Substring throw.
    /// </summary>
    public static string PadL(string s, int n, string c)
    {
        string sUmSeg = "";
        for (int i = 0; i < n; i++)
        {
            sUmSeg += c;
        }

        sUmSeg += s;

        return sUmSeg.Substring(sUmSeg.Length - n, n);

    }

    /// <summary>
    /// Mirror of PadL that keeps the leftmost n characters: PadR("ab", 4, " ") gives "ab  " and
    /// PadR("abcdef", 3, " ") gives "abc".
    /// </summary>
    public static string PadR(string s, int n, string c)
    {
        string sUmSeg = "";
        for (int i = 0; i < n; i++)
        {
            sUmSeg += c;
        }

        sUmSeg = s + sUmSeg;

        return sUmSeg.Substring(0, n);
    }
    public static string  getFullHostName(HttpRequest hrRequest)
    {

        string shost = "http://" + hrRequest.Url.Host + ":" + hrRequest.Url.Port + hrRequest.ApplicationPath;
        return shost;
    }

    /// <summary>
    /// Truncates without rounding, using a comma separator. For "12,3456" with dec 2, pos is 2 and
    /// the result is "12,34". For "7" a comma is appended, so "7,0000000000" yields "7,00". Ten
    /// padding zeros limit how far dec may exceed the existing decimals before Substring throws.
    /// </summary>
    public static string fgetValorTruncado(string valor, int dec)
    {

        int pos = valor.IndexOf(",");
        if (pos == -1)
        {
            pos = valor.Length;
            valor = valor + ",";
        }

        string valorret = valor + StrZero(0, 10);
        valorret = valorret.Substring(0, pos) + "," + valorret.Substring(pos + 1, dec);
        return valorret;
    }

    /// <summary>
    /// Each digit found in arrayOut is replaced by the entry at the same index of arrayIn; any
    /// other character is copied unchanged. DecryptChave uses the same two arrays with their roles
    /// swapped, so it undoes this mapping.
    /// </summary>
    public static string EncryptChave(string senha)
    {
        string[] arrayOut = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" };
        string[] arrayIn = { "9", "1", "2", "8", "3", "7", "5", "6", "0", "4" };

        ArrayList arListaOut = new ArrayList(arrayOut);
        ArrayList arListaIn = new ArrayList(arrayIn);

        string sEncrypt = "";
        int nitem = 0;
        for (int nLoop = 0; nLoop < senha.Length; nLoop++)
        {

            nitem = arListaOut.IndexOf(senha.Substring(nLoop, 1));
            if (nitem == -1)
            {
                sEncrypt = sEncrypt + senha.Substring(nLoop, 1);
            }
            else
            {
                sEncrypt = sEncrypt + arListaIn[nitem];

            }

        }

        return sEncrypt;
    }

    public static string DecryptChave(string senha)
    {
        string[] arrayIn = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" };
        string[] arrayOut = { "9", "1", "2", "8", "3", "7", "5", "6", "0", "4" };

        ArrayList arListaOut = new ArrayList(arrayOut);
        ArrayList arListaIn = new ArrayList(arrayIn);

        string sEncrypt = "";
        int nitem = 0;
        for (int nLoop = 0; nLoop < senha.Length; nLoop++)
        {

            nitem = arListaOut.IndexOf(senha.Substring(nLoop, 1));
            if (nitem == -1)
            {
                sEncrypt = sEncrypt + senha.Substring(nLoop, 1);
            }
            else
            {
                sEncrypt = sEncrypt + arListaIn[nitem];

            }

        }

        return sEncrypt;
    }

    #endregion


}
