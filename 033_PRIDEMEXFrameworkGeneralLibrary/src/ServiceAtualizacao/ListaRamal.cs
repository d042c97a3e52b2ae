namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ListaRamal : ModelBase {
        
        private int id_ListaRamalField;
        
        private int id_TecnicoField;
        
        private int nr_RamalField;
        
        private Tecnico tecnicoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_ListaRamal {
            get {
                return this.id_ListaRamalField;
            }
            set {
                this.id_ListaRamalField = value;
                this.RaisePropertyChanged("id_ListaRamal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Tecnico {
            get {
                return this.id_TecnicoField;
            }
            set {
                this.id_TecnicoField = value;
                this.RaisePropertyChanged("id_Tecnico");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int nr_Ramal {
            get {
                return this.nr_RamalField;
            }
            set {
                this.nr_RamalField = value;
                this.RaisePropertyChanged("nr_Ramal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Tecnico tecnico {
            get {
                return this.tecnicoField;
            }
            set {
                this.tecnicoField = value;
                this.RaisePropertyChanged("tecnico");
            }
        }
    }
}
