/*
 * Wraps one XML file, addressed by XmlPath plus XmlName, that can be loaded into a DataSet and
 * filtered, alongside password helpers. encriptSenhaProvisoria packs code, CPF and birth-date
 * digits into a 14-digit number multiplied by five, and decriptSenhaProvisoria divides it back and
 * reorders the pieces. encriptSenhaBD and decriptSenhaBD apply one character table in opposite
 * directions. The static getInstance hands out one shared instance.
 */
using System;
using System.Web;
using System.Data;
using System.Collections;


/// <summary>
/// Descrição resumida de clsXML
/// </summary>
public class clsXML
{
    private static clsXML _mclsXML;
    private string _mxmlpath = "";
    private string _mxmlname = "";

    public clsXML()
    {
    }
    public clsXML(string _xmlpath, string _mxmlname)
    {
        XmlPath = _xmlpath;
        XmlName = _mxmlname;
    }

    /// <summary>
    /// Creates the instance on first call and keeps it in a static field, so every caller in the
    /// application domain shares it, including its path and name.
    /// </summary>
    public static clsXML getInstance()
    {
        if (_mclsXML == null)
        {
            _mclsXML = new clsXML();

        }

        return _mclsXML;
    }

    public string XmlPath
    {
        get
        {
            return _mxmlpath;
        }
        set
        {
            _mxmlpath = value;
        }
    }

    public string XmlName
    {
        get
        {
            return _mxmlname;
        }
        set
        {
            _mxmlname = value;
        }
    }

        /// <summary>
        /// Path and name are joined with no separator, so XmlPath must end with one.
        /// </summary>
        public bool getArquivoExiste()
        {
            if (System.IO.File.Exists(_mxmlpath + _mxmlname))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    /// <summary>
    /// A missing file yields an empty DataSet with no tables instead of an exception.
    /// </summary>
    public DataSet getArquivo()
    {
        DataSet ds = new DataSet();

        if (getArquivoExiste() == true)
        {
            ds.ReadXml(_mxmlpath + _mxmlname);
        }

        return ds;
    }

    /// <summary>
    /// Filters with a DataTable.Select expression and sort order; an unknown table name makes
    /// Tables[tabela] null and the Select call then throws.
    /// </summary>
    public DataRow[] readDados(DataSet ds, string tabela, string filtro, string ordenacao)
    {
        DataRow[] foundRows;

        foundRows = ds.Tables[tabela].Select(filtro, ordenacao);

        return foundRows;
    }

    /// <summary>
    /// Digit layout before multiplying: last four digits of codigo padded with zeros, CPF digits
    /// 1-3, birth month, CPF digits 4-6, birth day. Codigo "12", CPF "12345678901" and 25/03/1990
    /// give "00121230345625"; as a decimal it loses its leading zeros, and multiplied by five it
    /// becomes "606151728125". A CPF shorter than six characters makes Substring throw.
    /// </summary>
    public string encriptSenhaProvisoria(string codigo, string cpf, DateTime datanasc)
    {
        string senhaencriptada = "";
        senhaencriptada += codigo.PadLeft(4, '0').Substring(codigo.PadLeft(4, '0').Length - 4, 4);
        senhaencriptada += cpf.Substring(0, 3);
        senhaencriptada += datanasc.ToString("dd/MM/yyyy").Substring(3, 2);
        senhaencriptada += cpf.Substring(3, 3);
        senhaencriptada += datanasc.ToString("dd/MM/yyyy").Substring(0, 2);

        senhaencriptada = (Convert.ToDecimal(senhaencriptada) * 5).ToString();

        return senhaencriptada;
    }

    /// <summary>
    /// Divides by five, pads back to 14 digits to restore the leading zeros lost in conversion,
    /// then reads the fields in a new order: code, six CPF digits, day, month. Continuing the
    /// example, "606151728125" becomes "00121230345625" and then "00121234562503".
    /// </summary>
    public string decriptSenhaProvisoria(string senha)
    {
        decimal senhaDesencriptada = Convert.ToDecimal(senha) / 5;
        string senhaNumerica = senhaDesencriptada.ToString().PadLeft(14, '0');

        string senhaCodigo = senhaNumerica.Substring(0, 4);
        string senhaCPF = "";
        senhaCPF += senhaNumerica.Substring(4, 3);
        senhaCPF += senhaNumerica.Substring(9, 3);
        string senhaDataNasc = "";
        senhaDataNasc += senhaNumerica.Substring(12, 2);
        senhaDataNasc += senhaNumerica.Substring(7, 2);

        string senhadesencriptada = senhaCodigo + senhaCPF + senhaDataNasc;

        return senhadesencriptada;
    }

    /// <summary>
    /// Each character is uppercased and looked up in arrayOut; a match is replaced by the entry at
    /// the same index of arrayIn, and characters absent from the table are copied uppercased. Both
    /// tables hold the same number of entries, so every index found has a counterpart.
    /// </summary>
    public string encriptSenhaBD(string senha)
    {
        string[] arrayOut = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q",
                              "R", "S", "T", "U", "W", "X", "Y", "Z", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
                              "!", "#", "@", "&", "?", "/", "%", "*", "(", ")", "$", ">", "<", ":", ";", "|", "]", "[",
                              "Ç", "{", "}", "²", "³", "\\"};
        string[] arrayIn = { "!", "#", "@", "&", "?", "/", "%", "*", "(", ")", "$", ">", "<", ":", ";", "|", 
                               "9", "1", "2", "8", "3", "7", "5", "6", "0", "]", "[","Ç", "{", "}", "²", "³", 
                               "\\", "K", "W", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "L", "M", "N", 
                               "O", "P", "Q", "R", "S", "T", "U", "X", "Y", "Z", "4"};

        ArrayList arListaOut = new ArrayList(arrayOut);
        ArrayList arListaIn = new ArrayList(arrayIn);

        string sEncrypt = "";
        int nitem = 0;
        for (int nLoop = 0; nLoop < senha.Length; nLoop++)
        {
            nitem = arListaOut.IndexOf(senha.Substring(nLoop, 1).ToUpper());
            if (nitem == -1)
            {
                sEncrypt = sEncrypt + senha.Substring(nLoop, 1).ToUpper();
            }
            else
            {
                sEncrypt = sEncrypt + arListaIn[nitem];
            }
        }

        return sEncrypt;
    }

    public string decriptSenhaBD(string senha)
    {
        string[] arrayIn = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q",
                              "R", "S", "T", "U", "W", "X", "Y", "Z", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
                              "!", "#", "@", "&", "?", "/", "%", "*", "(", ")", "$", ">", "<", ":", ";", "|", "]", "[",
                              "Ç", "{", "}", "²", "³", "\\"};
        string[] arrayOut = { "!", "#", "@", "&", "?", "/", "%", "*", "(", ")", "$", ">", "<", ":", ";", "|",
                               "9", "1", "2", "8", "3", "7", "5", "6", "0", "]", "[","Ç", "{", "}", "²", "³",
                               "\\", "K", "W", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "L", "M", "N", 
                               "O", "P", "Q", "R", "S", "T", "U", "X", "Y", "Z", "4"};

        ArrayList arListaOut = new ArrayList(arrayOut);
        ArrayList arListaIn = new ArrayList(arrayIn);

        string sEncrypt = "";
        int nitem = 0;
        for (int nLoop = 0; nLoop < senha.Length; nLoop++)
        {

            nitem = arListaOut.IndexOf(senha.Substring(nLoop, 1).ToUpper());
            if (nitem == -1)
            {
                sEncrypt = sEncrypt + senha.Substring(nLoop, 1).ToUpper();
            }
            else
            {
                sEncrypt = sEncrypt + arListaIn[nitem];
            }
        }

        return sEncrypt;
    }
}
