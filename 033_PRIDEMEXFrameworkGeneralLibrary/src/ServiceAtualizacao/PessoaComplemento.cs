namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class PessoaComplemento : ModelBase {
        
        private int id_PessoaComplementoField;
        
        private int id_PessoaField;
        
        private string nr_RGField;
        
        private string nr_CepField;
        
        private string nm_LogradouroTipoField;
        
        private string nm_LogradouroField;
        
        private string nm_BairroField;
        
        private System.Nullable<int> id_MunicipioField;
        
        private string ds_InscricaoMunicipalField;
        
        private string ds_InscricaoEstadualField;
        
        private string nr_Telefone1Field;
        
        private string nr_Telefone2Field;
        
        private string nr_FaxField;
        
        private string nr_CelularField;
        
        private string ds_EmailField;
        
        private Municipio municipioField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int id_PessoaComplemento {
            get {
                return this.id_PessoaComplementoField;
            }
            set {
                this.id_PessoaComplementoField = value;
                this.RaisePropertyChanged("id_PessoaComplemento");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int id_Pessoa {
            get {
                return this.id_PessoaField;
            }
            set {
                this.id_PessoaField = value;
                this.RaisePropertyChanged("id_Pessoa");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string nr_RG {
            get {
                return this.nr_RGField;
            }
            set {
                this.nr_RGField = value;
                this.RaisePropertyChanged("nr_RG");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string nr_Cep {
            get {
                return this.nr_CepField;
            }
            set {
                this.nr_CepField = value;
                this.RaisePropertyChanged("nr_Cep");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string nm_LogradouroTipo {
            get {
                return this.nm_LogradouroTipoField;
            }
            set {
                this.nm_LogradouroTipoField = value;
                this.RaisePropertyChanged("nm_LogradouroTipo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string nm_Logradouro {
            get {
                return this.nm_LogradouroField;
            }
            set {
                this.nm_LogradouroField = value;
                this.RaisePropertyChanged("nm_Logradouro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string nm_Bairro {
            get {
                return this.nm_BairroField;
            }
            set {
                this.nm_BairroField = value;
                this.RaisePropertyChanged("nm_Bairro");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<int> id_Municipio {
            get {
                return this.id_MunicipioField;
            }
            set {
                this.id_MunicipioField = value;
                this.RaisePropertyChanged("id_Municipio");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ds_InscricaoMunicipal {
            get {
                return this.ds_InscricaoMunicipalField;
            }
            set {
                this.ds_InscricaoMunicipalField = value;
                this.RaisePropertyChanged("ds_InscricaoMunicipal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string ds_InscricaoEstadual {
            get {
                return this.ds_InscricaoEstadualField;
            }
            set {
                this.ds_InscricaoEstadualField = value;
                this.RaisePropertyChanged("ds_InscricaoEstadual");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string nr_Telefone1 {
            get {
                return this.nr_Telefone1Field;
            }
            set {
                this.nr_Telefone1Field = value;
                this.RaisePropertyChanged("nr_Telefone1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string nr_Telefone2 {
            get {
                return this.nr_Telefone2Field;
            }
            set {
                this.nr_Telefone2Field = value;
                this.RaisePropertyChanged("nr_Telefone2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string nr_Fax {
            get {
                return this.nr_FaxField;
            }
            set {
                this.nr_FaxField = value;
                this.RaisePropertyChanged("nr_Fax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string nr_Celular {
            get {
                return this.nr_CelularField;
            }
            set {
                this.nr_CelularField = value;
                this.RaisePropertyChanged("nr_Celular");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string ds_Email {
            get {
                return this.ds_EmailField;
            }
            set {
                this.ds_EmailField = value;
                this.RaisePropertyChanged("ds_Email");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public Municipio municipio {
            get {
                return this.municipioField;
            }
            set {
                this.municipioField = value;
                this.RaisePropertyChanged("municipio");
            }
        }
    }
}
