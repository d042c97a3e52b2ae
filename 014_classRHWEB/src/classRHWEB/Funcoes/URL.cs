/*
 * Case-sensitive substring test: does the first URL contain the second?
 */
namespace classRHWEB.Funcoes
{
    public class URL
    {
        public static bool ComparaURL(string urlASerValidada, string urlAValidar)
        {
            return urlASerValidada.Contains(urlAValidar);
        }
    }
}
