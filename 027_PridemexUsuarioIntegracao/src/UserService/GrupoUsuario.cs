namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class GrupoUsuario : ModelBase {
        
        private int id_GrupoUsuarioField;

        private int cd_GrupoUsuarioField;

        private string nm_GrupoUsuarioField;

        private int id_SistemaField;

        private string fl_StatusField;

        private Usuario usuarioField;

        private Sistema sistemaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_GrupoUsuario {
            get {
                return this.id_GrupoUsuarioField;
            }
            set {
                this.id_GrupoUsuarioField = value;
                this.RaisePropertyChanged("id_GrupoUsuario");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_GrupoUsuario {
            get {
                return this.cd_GrupoUsuarioField;
            }
            set {
                this.cd_GrupoUsuarioField = value;
                this.RaisePropertyChanged("cd_GrupoUsuario");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nm_GrupoUsuario {
            get {
                return this.nm_GrupoUsuarioField;
            }
            set {
                this.nm_GrupoUsuarioField = value;
                this.RaisePropertyChanged("nm_GrupoUsuario");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int id_Sistema {
            get {
                return this.id_SistemaField;
            }
            set {
                this.id_SistemaField = value;
                this.RaisePropertyChanged("id_Sistema");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string fl_Status {
            get {
                return this.fl_StatusField;
            }
            set {
                this.fl_StatusField = value;
                this.RaisePropertyChanged("fl_Status");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public Usuario usuario {
            get {
                return this.usuarioField;
            }
            set {
                this.usuarioField = value;
                this.RaisePropertyChanged("usuario");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public Sistema sistema {
            get {
                return this.sistemaField;
            }
            set {
                this.sistemaField = value;
                this.RaisePropertyChanged("sistema");
            }
        }
    }
}
