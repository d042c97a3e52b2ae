namespace Pridemex.Usuario.Integracao.UserService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pridemex.usuario.com.br/")]
    public class PermissaoTipo : ModelBase {
        
        private int id_PermissaoTipoField;

        private int cd_PermissaoTipoField;

        private string tp_PermissaoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_PermissaoTipo {
            get {
                return this.cd_PermissaoTipoField;
            }
            set {
                this.cd_PermissaoTipoField = value;
                this.RaisePropertyChanged("cd_PermissaoTipo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string tp_Permissao {
            get {
                return this.tp_PermissaoField;
            }
            set {
                this.tp_PermissaoField = value;
                this.RaisePropertyChanged("tp_Permissao");
            }
        }
    }
}
