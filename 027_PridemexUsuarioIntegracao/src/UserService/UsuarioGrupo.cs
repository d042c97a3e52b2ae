namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class UsuarioGrupo : ModelBase {
        
        private int id_UsuarioGrupoField;

        private string id_UsuarioField;

        private int id_GrupoUsuarioField;

        private GrupoUsuario grupousuarioField;

        private Usuario usuarioField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_UsuarioGrupo {
            get {
                return this.id_UsuarioGrupoField;
            }
            set {
                this.id_UsuarioGrupoField = value;
                this.RaisePropertyChanged("id_UsuarioGrupo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string id_Usuario {
            get {
                return this.id_UsuarioField;
            }
            set {
                this.id_UsuarioField = value;
                this.RaisePropertyChanged("id_Usuario");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public GrupoUsuario grupousuario {
            get {
                return this.grupousuarioField;
            }
            set {
                this.grupousuarioField = value;
                this.RaisePropertyChanged("grupousuario");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Usuario usuario {
            get {
                return this.usuarioField;
            }
            set {
                this.usuarioField = value;
                this.RaisePropertyChanged("usuario");
            }
        }
    }
}
