namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Setor : ModelBase {
        
        private int id_SetorField;
        
        private string ds_SetorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Setor {
            get {
                return this.id_SetorField;
            }
            set {
                this.id_SetorField = value;
                this.RaisePropertyChanged("id_Setor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ds_Setor {
            get {
                return this.ds_SetorField;
            }
            set {
                this.ds_SetorField = value;
                this.RaisePropertyChanged("ds_Setor");
            }
        }
    }
}
