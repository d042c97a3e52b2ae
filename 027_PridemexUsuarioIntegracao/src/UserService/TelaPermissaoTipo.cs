namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class TelaPermissaoTipo : ModelBase {
        
        private int id_TelaPermissaoTipoField;

        private int id_PermissaoTipoField;

        private int id_TelaField;

        private Tela telaField;

        private PermissaoTipo permissaoTipoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_TelaPermissaoTipo {
            get {
                return this.id_TelaPermissaoTipoField;
            }
            set {
                this.id_TelaPermissaoTipoField = value;
                this.RaisePropertyChanged("id_TelaPermissaoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_PermissaoTipo {
            get {
                return this.id_PermissaoTipoField;
            }
            set {
                this.id_PermissaoTipoField = value;
                this.RaisePropertyChanged("id_PermissaoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int id_Tela {
            get {
                return this.id_TelaField;
            }
            set {
                this.id_TelaField = value;
                this.RaisePropertyChanged("id_Tela");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Tela tela {
            get {
                return this.telaField;
            }
            set {
                this.telaField = value;
                this.RaisePropertyChanged("tela");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public PermissaoTipo permissaoTipo {
            get {
                return this.permissaoTipoField;
            }
            set {
                this.permissaoTipoField = value;
                this.RaisePropertyChanged("permissaoTipo");
            }
        }
    }
}
