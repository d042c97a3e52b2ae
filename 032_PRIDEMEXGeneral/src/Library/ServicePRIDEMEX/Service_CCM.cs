namespace PRIDEMEX.General.Library.ServicePRIDEMEX {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersaoGeral", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class VersaoGeralRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        public VersaoGeralRequest() {
        }
        
        public VersaoGeralRequest(clsValidacao clsValidacao) {
            this.clsValidacao = clsValidacao;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersaoGeralResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class VersaoGeralResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Sistema[] VersaoGeralResult;
        
        public VersaoGeralResponse() {
        }
        
        public VersaoGeralResponse(Sistema[] VersaoGeralResult) {
            this.VersaoGeralResult = VersaoGeralResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EstruturaDiretorios", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class EstruturaDiretoriosRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        public EstruturaDiretoriosRequest() {
        }
        
        public EstruturaDiretoriosRequest(clsValidacao clsValidacao) {
            this.clsValidacao = clsValidacao;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EstruturaDiretoriosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class EstruturaDiretoriosResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Diretorio[] EstruturaDiretoriosResult;
        
        public EstruturaDiretoriosResponse() {
        }
        
        public EstruturaDiretoriosResponse(Diretorio[] EstruturaDiretoriosResult) {
            this.EstruturaDiretoriosResult = EstruturaDiretoriosResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlSistema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaUrlSistemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string nomeSistema;
        
        public RetornaUrlSistemaRequest() {
        }
        
        public RetornaUrlSistemaRequest(clsValidacao clsValidacao, string nomeSistema) {
            this.clsValidacao = clsValidacao;
            this.nomeSistema = nomeSistema;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlSistemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaUrlSistemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RetornaUrlSistemaResult;
        
        public RetornaUrlSistemaResponse() {
        }
        
        public RetornaUrlSistemaResponse(string RetornaUrlSistemaResult) {
            this.RetornaUrlSistemaResult = RetornaUrlSistemaResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersoesSistemas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class VersoesSistemasRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string diretoriosCliente;
        
        public VersoesSistemasRequest() {
        }
        
        public VersoesSistemasRequest(clsValidacao clsValidacao, string diretoriosCliente) {
            this.clsValidacao = clsValidacao;
            this.diretoriosCliente = diretoriosCliente;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersoesSistemasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class VersoesSistemasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Sistema[] VersoesSistemasResult;
        
        public VersoesSistemasResponse() {
        }
        
        public VersoesSistemasResponse(Sistema[] VersoesSistemasResult) {
            this.VersoesSistemasResult = VersoesSistemasResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Log", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LogRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string usr;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] sis;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string[] arq;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string p5;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string p6;
        
        public LogRequest() {
        }
        
        public LogRequest(clsValidacao clsValidacao, string usr, string[] sis, string[] arq, string p5, string p6) {
            this.clsValidacao = clsValidacao;
            this.usr = usr;
            this.sis = sis;
            this.arq = arq;
            this.p5 = p5;
            this.p6 = p6;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LogResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LogResponse {
        
        public LogResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteValidoPorSistema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetClienteValidoPorSistemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int cdCliente;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string sgSistema;
        
        public GetClienteValidoPorSistemaRequest() {
        }
        
        public GetClienteValidoPorSistemaRequest(clsValidacao clsValidacao, int cdCliente, string sgSistema) {
            this.clsValidacao = clsValidacao;
            this.cdCliente = cdCliente;
            this.sgSistema = sgSistema;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteValidoPorSistemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetClienteValidoPorSistemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetClienteValidoPorSistemaResult;
        
        public GetClienteValidoPorSistemaResponse() {
        }
        
        public GetClienteValidoPorSistemaResponse(string GetClienteValidoPorSistemaResult) {
            this.GetClienteValidoPorSistemaResult = GetClienteValidoPorSistemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteVersaoBd", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetClienteVersaoBdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int cdCliente;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string sgSistema;
        
        public GetClienteVersaoBdRequest() {
        }
        
        public GetClienteVersaoBdRequest(clsValidacao clsValidacao, int cdCliente, string sgSistema) {
            this.clsValidacao = clsValidacao;
            this.cdCliente = cdCliente;
            this.sgSistema = sgSistema;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteVersaoBdResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetClienteVersaoBdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetClienteVersaoBdResult;
        
        public GetClienteVersaoBdResponse() {
        }
        
        public GetClienteVersaoBdResponse(string GetClienteVersaoBdResult) {
            this.GetClienteVersaoBdResult = GetClienteVersaoBdResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteVersaoSistema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetClienteVersaoSistemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public clsValidacao clsValidacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int cdCliente;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string sgSistema;
        
        public GetClienteVersaoSistemaRequest() {
        }
        
        public GetClienteVersaoSistemaRequest(clsValidacao clsValidacao, int cdCliente, string sgSistema) {
            this.clsValidacao = clsValidacao;
            this.cdCliente = cdCliente;
            this.sgSistema = sgSistema;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteVersaoSistemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetClienteVersaoSistemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetClienteVersaoSistemaResult;
        
        public GetClienteVersaoSistemaResponse() {
        }
        
        public GetClienteVersaoSistemaResponse(string GetClienteVersaoSistemaResult) {
            this.GetClienteVersaoSistemaResult = GetClienteVersaoSistemaResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServiceSoapClient : System.ServiceModel.ClientBase<ServiceSoap>, ServiceSoap {
        
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VerificaServicoRedeResponse ServiceSoap.VerificaServicoRede(VerificaServicoRedeRequest request) {
            return base.Channel.VerificaServicoRede(request);
        }

        public bool VerificaServicoRede(clsValidacao clsValidacao) {
            VerificaServicoRedeRequest inValue = new VerificaServicoRedeRequest();
            inValue.clsValidacao = clsValidacao;
            VerificaServicoRedeResponse retVal = ((ServiceSoap)(this)).VerificaServicoRede(inValue);
            return retVal.VerificaServicoRedeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDadosServidorParametroResponse ServiceSoap.GetDadosServidorParametro(GetDadosServidorParametroRequest request) {
            return base.Channel.GetDadosServidorParametro(request);
        }

        public string GetDadosServidorParametro(clsValidacao clsValidacao, int codigoCliente) {
            GetDadosServidorParametroRequest inValue = new GetDadosServidorParametroRequest();
            inValue.clsValidacao = clsValidacao;
            inValue.codigoCliente = codigoCliente;
            GetDadosServidorParametroResponse retVal = ((ServiceSoap)(this)).GetDadosServidorParametro(inValue);
            return retVal.GetDadosServidorParametroResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidarUsuarioSenhaResponse ServiceSoap.ValidarUsuarioSenha(ValidarUsuarioSenhaRequest request) {
            return base.Channel.ValidarUsuarioSenha(request);
        }

        public bool ValidarUsuarioSenha(clsValidacao clsValidacao, string usuario, string senha, int idParametro) {
            ValidarUsuarioSenhaRequest inValue = new ValidarUsuarioSenhaRequest();
            inValue.clsValidacao = clsValidacao;
            inValue.usuario = usuario;
            inValue.senha = senha;
            inValue.idParametro = idParametro;
            ValidarUsuarioSenhaResponse retVal = ((ServiceSoap)(this)).ValidarUsuarioSenha(inValue);
            return retVal.ValidarUsuarioSenhaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetornaUrlGeralResponse ServiceSoap.RetornaUrlGeral(RetornaUrlGeralRequest request) {
            return base.Channel.RetornaUrlGeral(request);
        }

        public string RetornaUrlGeral(clsValidacao clsValidacao) {
            RetornaUrlGeralRequest inValue = new RetornaUrlGeralRequest();
            inValue.clsValidacao = clsValidacao;
            RetornaUrlGeralResponse retVal = ((ServiceSoap)(this)).RetornaUrlGeral(inValue);
            return retVal.RetornaUrlGeralResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VersaoGeralResponse ServiceSoap.VersaoGeral(VersaoGeralRequest request) {
            return base.Channel.VersaoGeral(request);
        }

        public Sistema[] VersaoGeral(clsValidacao clsValidacao) {
            VersaoGeralRequest inValue = new VersaoGeralRequest();
            inValue.clsValidacao = clsValidacao;
            VersaoGeralResponse retVal = ((ServiceSoap)(this)).VersaoGeral(inValue);
            return retVal.VersaoGeralResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EstruturaDiretoriosResponse ServiceSoap.EstruturaDiretorios(EstruturaDiretoriosRequest request) {
            return base.Channel.EstruturaDiretorios(request);
        }

        public Diretorio[] EstruturaDiretorios(clsValidacao clsValidacao) {
            EstruturaDiretoriosRequest inValue = new EstruturaDiretoriosRequest();
            inValue.clsValidacao = clsValidacao;
            EstruturaDiretoriosResponse retVal = ((ServiceSoap)(this)).EstruturaDiretorios(inValue);
            return retVal.EstruturaDiretoriosResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetornaUrlSistemaResponse ServiceSoap.RetornaUrlSistema(RetornaUrlSistemaRequest request) {
            return base.Channel.RetornaUrlSistema(request);
        }

        public string RetornaUrlSistema(clsValidacao clsValidacao, string nomeSistema) {
            RetornaUrlSistemaRequest inValue = new RetornaUrlSistemaRequest();
            inValue.clsValidacao = clsValidacao;
            inValue.nomeSistema = nomeSistema;
            RetornaUrlSistemaResponse retVal = ((ServiceSoap)(this)).RetornaUrlSistema(inValue);
            return retVal.RetornaUrlSistemaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VersoesSistemasResponse ServiceSoap.VersoesSistemas(VersoesSistemasRequest request) {
            return base.Channel.VersoesSistemas(request);
        }

        public Sistema[] VersoesSistemas(clsValidacao clsValidacao, string diretoriosCliente) {
            VersoesSistemasRequest inValue = new VersoesSistemasRequest();
            inValue.clsValidacao = clsValidacao;
            inValue.diretoriosCliente = diretoriosCliente;
            VersoesSistemasResponse retVal = ((ServiceSoap)(this)).VersoesSistemas(inValue);
            return retVal.VersoesSistemasResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LogResponse ServiceSoap.Log(LogRequest request) {
            return base.Channel.Log(request);
        }

        public void Log(clsValidacao clsValidacao, string usr, string[] sis, string[] arq, string p5, string p6) {
            LogRequest inValue = new LogRequest();
            inValue.clsValidacao = clsValidacao;
            inValue.usr = usr;
            inValue.sis = sis;
            inValue.arq = arq;
            inValue.p5 = p5;
            inValue.p6 = p6;
            LogResponse retVal = ((ServiceSoap)(this)).Log(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetClienteValidoPorSistemaResponse ServiceSoap.GetClienteValidoPorSistema(GetClienteValidoPorSistemaRequest request) {
            return base.Channel.GetClienteValidoPorSistema(request);
        }

        public string GetClienteValidoPorSistema(clsValidacao clsValidacao, int cdCliente, string sgSistema) {
            GetClienteValidoPorSistemaRequest inValue = new GetClienteValidoPorSistemaRequest();
            inValue.clsValidacao = clsValidacao;
            inValue.cdCliente = cdCliente;
            inValue.sgSistema = sgSistema;
            GetClienteValidoPorSistemaResponse retVal = ((ServiceSoap)(this)).GetClienteValidoPorSistema(inValue);
            return retVal.GetClienteValidoPorSistemaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetClienteVersaoBdResponse ServiceSoap.GetClienteVersaoBd(GetClienteVersaoBdRequest request) {
            return base.Channel.GetClienteVersaoBd(request);
        }

        public string GetClienteVersaoBd(clsValidacao clsValidacao, int cdCliente, string sgSistema) {
            GetClienteVersaoBdRequest inValue = new GetClienteVersaoBdRequest();
            inValue.clsValidacao = clsValidacao;
            inValue.cdCliente = cdCliente;
            inValue.sgSistema = sgSistema;
            GetClienteVersaoBdResponse retVal = ((ServiceSoap)(this)).GetClienteVersaoBd(inValue);
            return retVal.GetClienteVersaoBdResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetClienteVersaoSistemaResponse ServiceSoap.GetClienteVersaoSistema(GetClienteVersaoSistemaRequest request) {
            return base.Channel.GetClienteVersaoSistema(request);
        }

        public string GetClienteVersaoSistema(clsValidacao clsValidacao, int cdCliente, string sgSistema) {
            GetClienteVersaoSistemaRequest inValue = new GetClienteVersaoSistemaRequest();
            inValue.clsValidacao = clsValidacao;
            inValue.cdCliente = cdCliente;
            inValue.sgSistema = sgSistema;
            GetClienteVersaoSistemaResponse retVal = ((ServiceSoap)(this)).GetClienteVersaoSistema(inValue);
            return retVal.GetClienteVersaoSistemaResult;
        }
    }
}
