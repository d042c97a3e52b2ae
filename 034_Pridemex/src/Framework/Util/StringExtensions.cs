/*
 * Swaps accented Portuguese letters for their plain forms by position in two parallel 46-character
 * strings.
 */
namespace Pridemex.Framework.Util
{
    public static class StringExtensions
    {
        public static string SemAcentuacao(this string s)
        {
            //caracteres a serem procurados e substituídos
            string comComAcento = "áàâãäéèêëíìîïóòôõöúùûüçÁÀÂÃÄÉÈÊËÍÌÎÏÓÒÔÕÖÚÙÛÜÇ";
            string semAcento = "aaaaaeeeeiiiiooooouuuucAAAAAEEEEIIIIOOOOOUUUUC";
            // A null receiver throws here; characters not in the list, such as ñ, pass through
            // unchanged.
            char[] ca = s.ToCharArray();
            for (int i = 0; i < ca.Length; i++)
            {
                for (int j = 0; j < comComAcento.Length; j++)
                {
                    if (ca[i] == comComAcento[j])
                    {
                        ca[i] = semAcento[j];
                    }
                }
            }
            return new string(ca);
        }
    }
}
