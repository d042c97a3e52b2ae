namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Estado : ModelBase {
        
        private int id_EstadoField;
        
        private int id_PaisField;
        
        private string sg_EstadoField;
        
        private string nm_EstadoField;
        
        private decimal cd_EstadoSIAFIField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Estado {
            get {
                return this.id_EstadoField;
            }
            set {
                this.id_EstadoField = value;
                this.RaisePropertyChanged("id_Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Pais {
            get {
                return this.id_PaisField;
            }
            set {
                this.id_PaisField = value;
                this.RaisePropertyChanged("id_Pais");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string sg_Estado {
            get {
                return this.sg_EstadoField;
            }
            set {
                this.sg_EstadoField = value;
                this.RaisePropertyChanged("sg_Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nm_Estado {
            get {
                return this.nm_EstadoField;
            }
            set {
                this.nm_EstadoField = value;
                this.RaisePropertyChanged("nm_Estado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal cd_EstadoSIAFI {
            get {
                return this.cd_EstadoSIAFIField;
            }
            set {
                this.cd_EstadoSIAFIField = value;
                this.RaisePropertyChanged("cd_EstadoSIAFI");
            }
        }
    }
}
