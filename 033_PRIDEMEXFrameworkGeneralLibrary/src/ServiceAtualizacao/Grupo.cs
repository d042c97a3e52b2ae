namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Grupo : ModelBase {
        
        private int id_GrupoField;
        
        private int cd_GrupoField;
        
        private string ds_GrupoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_Grupo {
            get {
                return this.id_GrupoField;
            }
            set {
                this.id_GrupoField = value;
                this.RaisePropertyChanged("id_Grupo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int cd_Grupo {
            get {
                return this.cd_GrupoField;
            }
            set {
                this.cd_GrupoField = value;
                this.RaisePropertyChanged("cd_Grupo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ds_Grupo {
            get {
                return this.ds_GrupoField;
            }
            set {
                this.ds_GrupoField = value;
                this.RaisePropertyChanged("ds_Grupo");
            }
        }
    }
}
