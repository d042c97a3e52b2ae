namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Municipio : ModelBase {
        
        private int id_MunicipioField;
        
        private int id_EstadoField;
        
        private int cd_MunicipioField;
        
        private string nm_MunicipioField;
        
        private System.Nullable<decimal> cd_MunicipioIBGEField;
        
        private System.Nullable<decimal> cd_MunicipioSIAFIField;
        
        private System.Nullable<decimal> cd_MunicipioRAISField;
        
        private Estado estadoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Municipio {
            get {
                return this.id_MunicipioField;
            }
            set {
                this.id_MunicipioField = value;
                this.RaisePropertyChanged("id_Municipio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Estado {
            get {
                return this.id_EstadoField;
            }
            set {
                this.id_EstadoField = value;
                this.RaisePropertyChanged("id_Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int cd_Municipio {
            get {
                return this.cd_MunicipioField;
            }
            set {
                this.cd_MunicipioField = value;
                this.RaisePropertyChanged("cd_Municipio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nm_Municipio {
            get {
                return this.nm_MunicipioField;
            }
            set {
                this.nm_MunicipioField = value;
                this.RaisePropertyChanged("nm_Municipio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<decimal> cd_MunicipioIBGE {
            get {
                return this.cd_MunicipioIBGEField;
            }
            set {
                this.cd_MunicipioIBGEField = value;
                this.RaisePropertyChanged("cd_MunicipioIBGE");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<decimal> cd_MunicipioSIAFI {
            get {
                return this.cd_MunicipioSIAFIField;
            }
            set {
                this.cd_MunicipioSIAFIField = value;
                this.RaisePropertyChanged("cd_MunicipioSIAFI");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<decimal> cd_MunicipioRAIS {
            get {
                return this.cd_MunicipioRAISField;
            }
            set {
                this.cd_MunicipioRAISField = value;
                this.RaisePropertyChanged("cd_MunicipioRAIS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Estado estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
                this.RaisePropertyChanged("estado");
            }
        }
    }
}
