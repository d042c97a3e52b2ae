namespace PRIDEMEX.General.Library.ServicePRIDEMEX {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    public partial class clsValidacao : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string chaveField;

        private System.Xml.XmlAttribute[] anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Chave {
            get {
                return this.chaveField;
            }
            set {
                this.chaveField = value;
                this.RaisePropertyChanged("Chave");
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
                this.RaisePropertyChanged("AnyAttr");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    public partial class Diretorio : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string siglaField;

        private string diretorioPadraoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Sigla {
            get {
                return this.siglaField;
            }
            set {
                this.siglaField = value;
                this.RaisePropertyChanged("Sigla");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DiretorioPadrao {
            get {
                return this.diretorioPadraoField;
            }
            set {
                this.diretorioPadraoField = value;
                this.RaisePropertyChanged("DiretorioPadrao");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    public partial class Componente : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nomeArquivoField;

        private string diretorioArquivoField;

        private string nomeZipadoField;

        private string versaoField;

        private System.DateTime dataCriacaoArquivoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string NomeArquivo {
            get {
                return this.nomeArquivoField;
            }
            set {
                this.nomeArquivoField = value;
                this.RaisePropertyChanged("NomeArquivo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DiretorioArquivo {
            get {
                return this.diretorioArquivoField;
            }
            set {
                this.diretorioArquivoField = value;
                this.RaisePropertyChanged("DiretorioArquivo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string NomeZipado {
            get {
                return this.nomeZipadoField;
            }
            set {
                this.nomeZipadoField = value;
                this.RaisePropertyChanged("NomeZipado");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Versao {
            get {
                return this.versaoField;
            }
            set {
                this.versaoField = value;
                this.RaisePropertyChanged("Versao");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime DataCriacaoArquivo {
            get {
                return this.dataCriacaoArquivoField;
            }
            set {
                this.dataCriacaoArquivoField = value;
                this.RaisePropertyChanged("DataCriacaoArquivo");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    public partial class Sistema : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nomeField;

        private Componente[] componentesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Nome {
            get {
                return this.nomeField;
            }
            set {
                this.nomeField = value;
                this.RaisePropertyChanged("Nome");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Componente[] Componentes {
            get {
                return this.componentesField;
            }
            set {
                this.componentesField = value;
                this.RaisePropertyChanged("Componentes");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaServicoRede", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class VerificaServicoRedeRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        public VerificaServicoRedeRequest() {
        }
        
        public VerificaServicoRedeRequest(clsValidacao clsValidacao) {
            this.clsValidacao = clsValidacao;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaServicoRedeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class VerificaServicoRedeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool VerificaServicoRedeResult;
        
        public VerificaServicoRedeResponse() {
        }
        
        public VerificaServicoRedeResponse(bool VerificaServicoRedeResult) {
            this.VerificaServicoRedeResult = VerificaServicoRedeResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDadosServidorParametro", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDadosServidorParametroRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int codigoCliente;
        
        public GetDadosServidorParametroRequest() {
        }
        
        public GetDadosServidorParametroRequest(clsValidacao clsValidacao, int codigoCliente) {
            this.clsValidacao = clsValidacao;
            this.codigoCliente = codigoCliente;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDadosServidorParametroResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDadosServidorParametroResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetDadosServidorParametroResult;
        
        public GetDadosServidorParametroResponse() {
        }
        
        public GetDadosServidorParametroResponse(string GetDadosServidorParametroResult) {
            this.GetDadosServidorParametroResult = GetDadosServidorParametroResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidarUsuarioSenha", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ValidarUsuarioSenhaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string usuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string senha;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int idParametro;
        
        public ValidarUsuarioSenhaRequest() {
        }
        
        public ValidarUsuarioSenhaRequest(clsValidacao clsValidacao, string usuario, string senha, int idParametro) {
            this.clsValidacao = clsValidacao;
            this.usuario = usuario;
            this.senha = senha;
            this.idParametro = idParametro;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidarUsuarioSenhaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ValidarUsuarioSenhaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ValidarUsuarioSenhaResult;
        
        public ValidarUsuarioSenhaResponse() {
        }
        
        public ValidarUsuarioSenhaResponse(bool ValidarUsuarioSenhaResult) {
            this.ValidarUsuarioSenhaResult = ValidarUsuarioSenhaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlGeral", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornaUrlGeralRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        public RetornaUrlGeralRequest() {
        }
        
        public RetornaUrlGeralRequest(clsValidacao clsValidacao) {
            this.clsValidacao = clsValidacao;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlGeralResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornaUrlGeralResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RetornaUrlGeralResult;
        
        public RetornaUrlGeralResponse() {
        }
        
        public RetornaUrlGeralResponse(string RetornaUrlGeralResult) {
            this.RetornaUrlGeralResult = RetornaUrlGeralResult;
        }
    }
}
