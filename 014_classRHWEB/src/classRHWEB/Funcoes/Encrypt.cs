/*
 * Static helpers that turn user data into strings and back. They produce a numeric temporary
 * password from a code, a CPF and a birth date, apply a character-substitution transform to
 * passwords kept in the database, and check a value computed from the current clock. The temporary
 * password and the substitution each have a reverse method; Login uses the forward temporary
 * method and the database reverse method.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web;

using classRHWEB.XML.XMLCommon;

namespace classRHWEB.Funcoes
{
	public class Encrypt
	{
	    /// <summary>
	    /// Concatenates 14 characters (last four of the zero-padded code, CPF characters 0-2, birth
	    /// month, CPF characters 3-5, birth day) and multiplies that number by 5. Example: code
	    /// "7", CPF "11122233344" and 5 March 2000 give 00071110322205, and 71110322205 × 5 =
	    /// 355551611025. A blank code or CPF yields "". The CPF needs at least six characters, and
	    /// every piece must be a digit for Convert.ToDecimal.
	    /// </summary>
	    public static String EncryptSenhaProvisoria(String codigo, String cpf, DateTime datanasc)
		{
		    if (codigo.Trim().Equals(String.Empty))
		    {
		        return "";
		    }
            if (cpf.Trim().Equals(String.Empty))
            {
                return "";
            }
            String SenhaTemp = "";
            // A code longer than four characters keeps only its last four, e.g. "12345" becomes
            // "2345".
            SenhaTemp += codigo.PadLeft(4, '0').Substring(codigo.PadLeft(4, '0').Length - 4, 4);
            SenhaTemp += cpf.Substring(0, 3);
            // In dd/MM/yyyy, positions 3-4 hold the month and positions 0-1 hold the day.
            SenhaTemp += datanasc.ToString("dd/MM/yyyy").Substring(3, 2);
            SenhaTemp += cpf.Substring(3, 3);
            SenhaTemp += datanasc.ToString("dd/MM/yyyy").Substring(0, 2);
            return (Convert.ToDecimal(SenhaTemp)*5).ToString();
        }

        public static String EncryptSenhaProvisoria(XMLRhWebUsuario usuario)
        {
            return EncryptSenhaProvisoria(usuario.codigo.ToString(), usuario.cpf.ToString(), usuario.datanasc);
        }

        /// <summary>
        /// Reverses the arithmetic but not the layout. It divides by 5, rounds to a whole number,
        /// restores leading zeros to 14 digits, then returns the code, the six CPF digits and
        /// day/month. Continuing the example, 355551611025 becomes 00071110322205, giving
        /// "0007111222" + "05/03".
        /// </summary>
        public static String DecryptSenhaProvisoria(String senha)
        {
            var valor = (Convert.ToDecimal(senha) / 5).ToString("0").PadLeft(14, '0');
            var Codigo = valor.Substring(0, 4);
            var Cpf = "";
            Cpf += valor.Substring(4, 3);
            Cpf += valor.Substring(9, 3);
            var DtNasc = "";
            DtNasc += valor.Substring(12, 2) + "/";
            DtNasc += valor.Substring(7, 2);
            var senhaReal = Codigo+Cpf+DtNasc;
            return senhaReal;
        }

        public static String EncryptSenhaDB(String senha)
        {
            // Each character found in Abc is replaced by the one at the same index in Xyz.
            // Characters absent from Abc pass through unchanged.
            String[] Abc = new String[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","W","X","Y","Z","1","2","3","4","5","6","7","8","9","0","!","#","@","&","?","/","%","*","(",")","$",">","<",":",";","|","]","[","Ç","{","}","²","³","V","a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t","u","v","w","x","y","z"};
            String[] Xyz = new String[]{"!","#","@","&","?","/","%","*","(",")","$",">","<",":",";","|","9","1","2","8","3","7","5","6","0","]","[","Ç","{","}","²","³","\\","K","W","A","B","C","D","E","F","G","H","I","J","L","M","N","O","P","Q","R","S","T","U","X","Y","Z","V","g","r","i","u","s","o","a","q","p","h","v","z","x","w","f","c","j","b","e","y","d","k","n","m","t","l"};

	        ArrayList FromArray = new ArrayList(Abc);
	        ArrayList ToArray = new ArrayList(Xyz);

            String SenhaNova = "";
            for (int i = 0; i <= senha.Length -1; i++) {
                int Posicao = FromArray.IndexOf(senha.Substring(i, 1));
	            if (Posicao == -1) {
	                SenhaNova += senha.Substring(i, 1);
	            } else {
	                SenhaNova += ToArray[Posicao];
	            }
            }
	        return SenhaNova;
        }

        public static String DecryptSenhaBD(String senha)
        {
            String[] Abc = new String[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","W","X","Y","Z","1","2","3","4","5","6","7","8","9","0","!","#","@","&","?","/","%","*","(",")","$",">","<",":",";","|","]","[","Ç","{","}","²","³","V","a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t","u","v","w","x","y","z"};
            String[] Xyz = new String[]{"!","#","@","&","?","/","%","*","(",")","$",">","<",":",";","|","9","1","2","8","3","7","5","6","0","]","[","Ç","{","}","²","³","\\","K","W","A","B","C","D","E","F","G","H","I","J","L","M","N","O","P","Q","R","S","T","U","X","Y","Z","V","g","r","i","u","s","o","a","q","p","h","v","z","x","w","f","c","j","b","e","y","d","k","n","m","t","l"};

	        ArrayList FromArray = new ArrayList(Abc);
	        ArrayList ToArray = new ArrayList(Xyz);

            String SenhaNova = "";
            for (int i = 0; i <= senha.Length - 1; i++) {
                // Inverse lookup: a character found in Xyz maps back to Abc at the same index.
                // IndexOf returns the first match, so the inverse holds only for characters that
                // appear once in Xyz.
                int Posicao = ToArray.IndexOf(senha.Substring(i, 1));
	            if (Posicao == -1) {
	                SenhaNova += senha.Substring(i, 1);
	            } else {
	                SenhaNova += FromArray[Posicao];
	            }
            }

	        return SenhaNova;
        }

        /// <summary>
        /// Computes a value from DateTime.Now and compares it as text with senha, so the result
        /// changes as the clock moves.
        /// </summary>
        public static bool ConfirmarAcesso(String senha)
        {
            DateTime Data = DateTime.Now;
            var Temp = Data.ToString("yyyyHHmmddHH");
            Double Soma1 = 0;
            for (int contador = 0; contador < Temp.Length; contador++)
            {
                Byte[] myByte = System.Text.Encoding.ASCII.GetBytes(Temp.Substring(contador, 1));
                // The tests run in order. Indices 0, 4 and 8 use ×2; 3, 6 and 9 use ×3; 2 and 10
                // use ×4; 1, 5, 7 and 11 use ×5. For example, '2' (ASCII 50) at index 2 gives 200.
                if ((contador % 4) == 0)
                {
                    Soma1 = myByte[0] * 2;
                }
                else if ((contador % 3) == 0)
                {
                    Soma1 = myByte[0] * 3;
                }
                else if ((contador % 2) == 0)
                {
                    Soma1 = myByte[0] * 4;
                }
                else
                {
                    Soma1 = myByte[0] * 5;
                }
            }
            // The final factor is yydd read as a number plus the hour. Year 2024, day 15, hour 9
            // gives 2415 + 9 = 2424.
            var SenhaTemp = (Soma1 * (Convert.ToDouble(Data.ToString("yydd")) + Convert.ToDouble(Data.ToString("HH")))).ToString();
            return SenhaTemp == senha;
        }

	}

}
