namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Cliente))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClienteContato))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ClienteServidor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Estado))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Grupo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListaRamal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Municipio))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Pessoa))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PessoaComplemento))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PessoaTipo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Setor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Tecnico))]
    public class ModelBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<char> cd_SrField;
        
        private System.Nullable<System.DateTime> dt_SrField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<char> cd_Sr {
            get {
                return this.cd_SrField;
            }
            set {
                this.cd_SrField = value;
                this.RaisePropertyChanged("cd_Sr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> dt_Sr {
            get {
                return this.dt_SrField;
            }
            set {
                this.dt_SrField = value;
                this.RaisePropertyChanged("dt_Sr");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
