namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="ServiceAtualizacao.WSAtualizacaoSoap")]
    public interface WSAtualizacaoSoap {
        
        [OperationContract(Action="http://tempuri.org/ServicoDisponivel", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        bool ServicoDisponivel();
        
        [OperationContract(Action="http://tempuri.org/DataServidorValida", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaResponse DataServidorValida(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaRequest request);
        
        [OperationContract(Action="http://tempuri.org/RetornarDataServidor", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        System.DateTime RetornarDataServidor();
        
        [OperationContract(Action="http://tempuri.org/UsuarioAutorizado", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoResponse UsuarioAutorizado(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoRequest request);
        
        [OperationContract(Action="http://tempuri.org/ClienteDataValidaSistemas", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasResponse ClienteDataValidaSistemas(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasRequest request);
        
        [OperationContract(Action="http://tempuri.org/SistemasDisponiveisCliente", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SistemasDisponiveisClienteResponse SistemasDisponiveisCliente(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SistemasDisponiveisClienteRequest request);
        
        [OperationContract(Action="http://tempuri.org/RetornaUrlDownloadProducao", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaUrlDownloadProducaoResponse RetornaUrlDownloadProducao(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaUrlDownloadProducaoRequest request);
        
        [OperationContract(Action="http://tempuri.org/RetornaMigrator", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaMigratorResponse RetornaMigrator(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaMigratorRequest request);
        
        [OperationContract(Action="http://tempuri.org/SalvarAtualizacaoSistema", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SalvarAtualizacaoSistemaResponse SalvarAtualizacaoSistema(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SalvarAtualizacaoSistemaRequest request);
        
        [OperationContract(Action="http://tempuri.org/ValidarChave", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ValidarChaveResponse ValidarChave(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ValidarChaveRequest request);
        
        [OperationContract(Action="http://tempuri.org/PesquisarChaveMestra", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.PesquisarChaveMestraResponse PesquisarChaveMestra(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.PesquisarChaveMestraRequest request);
        
        [OperationContract(Action="http://tempuri.org/BloquearServidor", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.BloquearServidorResponse BloquearServidor(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.BloquearServidorRequest request);
        
        [OperationContract(Action="http://tempuri.org/ParametroEstaVencidoNaPRIDEMEX", ReplyAction="*")]
        [XmlSerializerFormat(SupportFaults=true)]
        [ServiceKnownType(typeof(ModelBase))]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ParametroEstaVencidoNaPRIDEMEXResponse ParametroEstaVencidoNaPRIDEMEX(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ParametroEstaVencidoNaPRIDEMEXRequest request);
    }
    
#if WSATUALIZACAO_BODY_MESSAGES // Older shape of six message contracts (body only, no WSValidacao header); IWegAtualizacao.cs holds the ones WSAtualizacaoSoapClient fills, built once from there.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public partial class DataServidorValidaRequest {
        
        [MessageBodyMember(Name="DataServidorValida", Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaRequestBody Body;
        
        public DataServidorValidaRequest() {
        }
        
        public DataServidorValidaRequest(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class DataServidorValidaRequestBody {
        
        public DataServidorValidaRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public partial class DataServidorValidaResponse {
        
        [MessageBodyMember(Name="DataServidorValidaResponse", Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaResponseBody Body;
        
        public DataServidorValidaResponse() {
        }
        
        public DataServidorValidaResponse(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class DataServidorValidaResponseBody {
        
        public DataServidorValidaResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public partial class UsuarioAutorizadoRequest {
        
        [MessageBodyMember(Name="UsuarioAutorizado", Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoRequestBody Body;
        
        public UsuarioAutorizadoRequest() {
        }
        
        public UsuarioAutorizadoRequest(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class UsuarioAutorizadoRequestBody {
        
        public UsuarioAutorizadoRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public partial class UsuarioAutorizadoResponse {
        
        [MessageBodyMember(Name="UsuarioAutorizadoResponse", Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoResponseBody Body;
        
        public UsuarioAutorizadoResponse() {
        }
        
        public UsuarioAutorizadoResponse(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class UsuarioAutorizadoResponseBody {
        
        public UsuarioAutorizadoResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public partial class ClienteDataValidaSistemasRequest {
        
        [MessageBodyMember(Name="ClienteDataValidaSistemas", Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasRequestBody Body;
        
        public ClienteDataValidaSistemasRequest() {
        }
        
        public ClienteDataValidaSistemasRequest(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class ClienteDataValidaSistemasRequestBody {
        
        public ClienteDataValidaSistemasRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContract(IsWrapped=false)]
    public partial class ClienteDataValidaSistemasResponse {
        
        [MessageBodyMember(Name="ClienteDataValidaSistemasResponse", Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasResponseBody Body;
        
        public ClienteDataValidaSistemasResponse() {
        }
        
        public ClienteDataValidaSistemasResponse(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class ClienteDataValidaSistemasResponseBody {
        
        public ClienteDataValidaSistemasResponseBody() {
        }
    }
#endif
}
