/*
 * Holds one licensed system as a code (SiglaSistema) and a name (NomeSistema); Parametro builds
 * one per Sistemas row and matches codes case-insensitively.
 */
namespace PRIDEMEX.General.Library
{
    public class Sistema
    {
        private string _siglaSistema = "";
        private string _nomeSistema = "";

        public string SiglaSistema
        {
            get
            {
                return _siglaSistema;
            }
            set
            {
                _siglaSistema = value;
            }
        }

        public string NomeSistema
        {
            get
            {
                return _nomeSistema;
            }
            set
            {
                _nomeSistema = value;
            }
        }
    }
}
