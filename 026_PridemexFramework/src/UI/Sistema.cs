/*
 * Plain data holder for one system entry: id, name, icon, description, URL, acronym, and flags for
 * selected and active.
 */
using Pridemex.Usuario.Integracao;

namespace Pridemex.Framework.UI
{
    public class Sistema
    {
        public int SistemaID { get; set; }

        public string Nome { get; set; }

        public string Icone { get; set; }

        public string Descricao { get; set; }

        public bool Selecionado { get; set; }

        public bool Ativo {
            get {
                return _ativo;
            }
            set {
                _ativo = value;
            }
        }

        public string Url { get; set; }

        public string Sigla { get; set; }

        /// <summary>
        /// A system is active unless set otherwise, while Selecionado starts false.
        /// </summary>
        private bool _ativo = true;
    }
}
