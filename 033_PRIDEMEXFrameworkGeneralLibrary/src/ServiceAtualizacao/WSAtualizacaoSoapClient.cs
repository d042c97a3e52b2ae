namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao {
    
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PesquisarChaveMestra", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PesquisarChaveMestraRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int codigoCliente;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string chaveMestra;
        
        public PesquisarChaveMestraRequest() {
        }
        
        public PesquisarChaveMestraRequest(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int codigoCliente, string chaveMestra) {
            this.WSValidacao = WSValidacao;
            this.codigoCliente = codigoCliente;
            this.chaveMestra = chaveMestra;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PesquisarChaveMestraResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PesquisarChaveMestraResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor PesquisarChaveMestraResult;
        
        public PesquisarChaveMestraResponse() {
        }
        
        public PesquisarChaveMestraResponse(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor PesquisarChaveMestraResult) {
            this.PesquisarChaveMestraResult = PesquisarChaveMestraResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BloquearServidor", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BloquearServidorRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int codigoCliente;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string chaveMestra;
        
        public BloquearServidorRequest() {
        }
        
        public BloquearServidorRequest(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int codigoCliente, string chaveMestra) {
            this.WSValidacao = WSValidacao;
            this.codigoCliente = codigoCliente;
            this.chaveMestra = chaveMestra;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BloquearServidorResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BloquearServidorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool BloquearServidorResult;
        
        public BloquearServidorResponse() {
        }
        
        public BloquearServidorResponse(bool BloquearServidorResult) {
            this.BloquearServidorResult = BloquearServidorResult;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ParametroEstaVencidoNaPRIDEMEX", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ParametroEstaVencidoNaPRIDEMEXRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int codigoCliente;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string sgSistema;
        
        public ParametroEstaVencidoNaPRIDEMEXRequest() {
        }
        
        public ParametroEstaVencidoNaPRIDEMEXRequest(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int codigoCliente, string sgSistema) {
            this.WSValidacao = WSValidacao;
            this.codigoCliente = codigoCliente;
            this.sgSistema = sgSistema;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ParametroEstaVencidoNaPRIDEMEXResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ParametroEstaVencidoNaPRIDEMEXResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ParametroEstaVencidoNaPRIDEMEXResult;
        
        public ParametroEstaVencidoNaPRIDEMEXResponse() {
        }
        
        public ParametroEstaVencidoNaPRIDEMEXResponse(bool ParametroEstaVencidoNaPRIDEMEXResult) {
            this.ParametroEstaVencidoNaPRIDEMEXResult = ParametroEstaVencidoNaPRIDEMEXResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WSAtualizacaoSoapClient : System.ServiceModel.ClientBase<PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap>, PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap {
        
        public WSAtualizacaoSoapClient() {
        }
        
        public WSAtualizacaoSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WSAtualizacaoSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WSAtualizacaoSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WSAtualizacaoSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool ServicoDisponivel() {
            return base.Channel.ServicoDisponivel();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.DataServidorValida(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaRequest request) {
            return base.Channel.DataServidorValida(request);
        }
        
        public bool DataServidorValida(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, string data) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.data = data;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.DataServidorValidaResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).DataServidorValida(inValue);
            return retVal.DataServidorValidaResult;
        }
        
        public System.DateTime RetornarDataServidor() {
            return base.Channel.RetornarDataServidor();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.UsuarioAutorizado(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoRequest request) {
            return base.Channel.UsuarioAutorizado(request);
        }
        
        public System.Data.DataSet UsuarioAutorizado(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int cdCliente, string dsSenha, string dsEmail) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.cdCliente = cdCliente;
            inValue.dsSenha = dsSenha;
            inValue.dsEmail = dsEmail;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.UsuarioAutorizadoResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).UsuarioAutorizado(inValue);
            return retVal.UsuarioAutorizadoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.ClienteDataValidaSistemas(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasRequest request) {
            return base.Channel.ClienteDataValidaSistemas(request);
        }
        
        public string ClienteDataValidaSistemas(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int cdCliente) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.cdCliente = cdCliente;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteDataValidaSistemasResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).ClienteDataValidaSistemas(inValue);
            return retVal.ClienteDataValidaSistemasResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SistemasDisponiveisClienteResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.SistemasDisponiveisCliente(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SistemasDisponiveisClienteRequest request) {
            return base.Channel.SistemasDisponiveisCliente(request);
        }
        
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.Sistema[] SistemasDisponiveisCliente(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int cdCliente) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SistemasDisponiveisClienteRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SistemasDisponiveisClienteRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.cdCliente = cdCliente;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SistemasDisponiveisClienteResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).SistemasDisponiveisCliente(inValue);
            return retVal.SistemasDisponiveisClienteResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaUrlDownloadProducaoResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.RetornaUrlDownloadProducao(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaUrlDownloadProducaoRequest request) {
            return base.Channel.RetornaUrlDownloadProducao(request);
        }
        
        public string RetornaUrlDownloadProducao(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaUrlDownloadProducaoRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaUrlDownloadProducaoRequest();
            inValue.WSValidacao = WSValidacao;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaUrlDownloadProducaoResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).RetornaUrlDownloadProducao(inValue);
            return retVal.RetornaUrlDownloadProducaoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaMigratorResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.RetornaMigrator(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaMigratorRequest request) {
            return base.Channel.RetornaMigrator(request);
        }
        
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.Migrator RetornaMigrator(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaMigratorRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaMigratorRequest();
            inValue.WSValidacao = WSValidacao;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.RetornaMigratorResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).RetornaMigrator(inValue);
            return retVal.RetornaMigratorResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SalvarAtualizacaoSistemaResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.SalvarAtualizacaoSistema(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SalvarAtualizacaoSistemaRequest request) {
            return base.Channel.SalvarAtualizacaoSistema(request);
        }
        
        public bool SalvarAtualizacaoSistema(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, string sgSistema, int cdCliente, string dsNovaVersao) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SalvarAtualizacaoSistemaRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SalvarAtualizacaoSistemaRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.sgSistema = sgSistema;
            inValue.cdCliente = cdCliente;
            inValue.dsNovaVersao = dsNovaVersao;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.SalvarAtualizacaoSistemaResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).SalvarAtualizacaoSistema(inValue);
            return retVal.SalvarAtualizacaoSistemaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ValidarChaveResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.ValidarChave(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ValidarChaveRequest request) {
            return base.Channel.ValidarChave(request);
        }
        
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor ValidarChave(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor clienteServidor, int codigoCliente) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ValidarChaveRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ValidarChaveRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.clienteServidor = clienteServidor;
            inValue.codigoCliente = codigoCliente;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ValidarChaveResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).ValidarChave(inValue);
            return retVal.ValidarChaveResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.PesquisarChaveMestraResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.PesquisarChaveMestra(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.PesquisarChaveMestraRequest request) {
            return base.Channel.PesquisarChaveMestra(request);
        }
        
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor PesquisarChaveMestra(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int codigoCliente, string chaveMestra) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.PesquisarChaveMestraRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.PesquisarChaveMestraRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.codigoCliente = codigoCliente;
            inValue.chaveMestra = chaveMestra;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.PesquisarChaveMestraResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).PesquisarChaveMestra(inValue);
            return retVal.PesquisarChaveMestraResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.BloquearServidorResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.BloquearServidor(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.BloquearServidorRequest request) {
            return base.Channel.BloquearServidor(request);
        }
        
        public bool BloquearServidor(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int codigoCliente, string chaveMestra) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.BloquearServidorRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.BloquearServidorRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.codigoCliente = codigoCliente;
            inValue.chaveMestra = chaveMestra;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.BloquearServidorResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).BloquearServidor(inValue);
            return retVal.BloquearServidorResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ParametroEstaVencidoNaPRIDEMEXResponse PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap.ParametroEstaVencidoNaPRIDEMEX(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ParametroEstaVencidoNaPRIDEMEXRequest request) {
            return base.Channel.ParametroEstaVencidoNaPRIDEMEX(request);
        }
        
        public bool ParametroEstaVencidoNaPRIDEMEX(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSValidacao WSValidacao, int codigoCliente, string sgSistema) {
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ParametroEstaVencidoNaPRIDEMEXRequest inValue = new PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ParametroEstaVencidoNaPRIDEMEXRequest();
            inValue.WSValidacao = WSValidacao;
            inValue.codigoCliente = codigoCliente;
            inValue.sgSistema = sgSistema;
            PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ParametroEstaVencidoNaPRIDEMEXResponse retVal = ((PRIDEMEX.Framework.General.Library.ServiceAtualizacao.WSAtualizacaoSoap)(this)).ParametroEstaVencidoNaPRIDEMEX(inValue);
            return retVal.ParametroEstaVencidoNaPRIDEMEXResult;
        }
    }
}
