namespace PRIDEMEX.General.Library.ServicePRIDEMEX {
    using System;
    
    
    /// <summary>
    /// This is the client contract generated for the portal SOAP service. Each operation takes a
    /// wrapped request and returns a wrapped response, and the wrapper names and the tempuri.org
    /// namespace must match the service WSDL.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServicePRIDEMEX.ServiceSoap")]
    public interface ServiceSoap {
        
        /// <summary>
        /// The Action URI must match what the service expects. ReplyAction="*" accepts any reply
        /// action.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerificaServicoRede", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VerificaServicoRedeResponse VerificaServicoRede(VerificaServicoRedeRequest request);
        
        /// <summary>
        /// The result is a DataSet, serialized through XmlSerializer as allowed by
        /// XmlSerializerFormat.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDadosServidorParametro", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDadosServidorParametroResponse GetDadosServidorParametro(GetDadosServidorParametroRequest request);
        
        /// <summary>
        /// The user name and password are sent in the message body, in the order given by the Order
        /// values of the request members.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidarUsuarioSenha", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ValidarUsuarioSenhaResponse ValidarUsuarioSenha(ValidarUsuarioSenhaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RetornaUrlGeral", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RetornaUrlGeralResponse RetornaUrlGeral(RetornaUrlGeralRequest request);
        
        /// <summary>
        /// The response type has no body members, so no value comes back from this call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VersaoGeral", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VersaoGeralResponse VersaoGeral(VersaoGeralRequest request);
        
        /// <summary>
        /// This response is also empty, so the call only reports success or a fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/EstruturaDiretorios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EstruturaDiretoriosResponse EstruturaDiretorios(EstruturaDiretoriosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RetornaUrlSistema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RetornaUrlSistemaResponse RetornaUrlSistema(RetornaUrlSistemaRequest request);
        
        /// <summary>
        /// Neither the request nor the response carries members.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VersoesSistemas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VersoesSistemasResponse VersoesSistemas(VersoesSistemasRequest request);
        
        /// <summary>
        /// Neither the request nor the response carries members.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Log", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LogResponse Log(LogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetClienteValidoPorSistema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetClienteValidoPorSistemaResponse GetClienteValidoPorSistema(GetClienteValidoPorSistemaRequest request);
        
        /// <summary>
        /// The response has no body members, so the result is not read.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetClienteVersaoBd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetClienteVersaoBdResponse GetClienteVersaoBd(GetClienteVersaoBdRequest request);
        
        /// <summary>
        /// The response has no body members, so the result is not read.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetClienteVersaoSistema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetClienteVersaoSistemaResponse GetClienteVersaoSistema(GetClienteVersaoSistemaRequest request);
    }

#if SERVICECLIENT_MESSAGES // Older shape of the message contracts (no clsValidacao header); Reference.cs and Service_CCM.cs hold the ones ServiceSoapClient fills, built once from there.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaServicoRede", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class VerificaServicoRedeRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strDB;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strVerificacao;
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to deserialize.
        /// </summary>
        public VerificaServicoRedeRequest() {
        }
        
        public VerificaServicoRedeRequest(string strDB, string strVerificacao) {
            this.strDB = strDB;
            this.strVerificacao = strVerificacao;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VerificaServicoRedeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class VerificaServicoRedeResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool VerificaServicoRedeResult;
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to deserialize.
        /// </summary>
        public VerificaServicoRedeResponse() {
        }
        
        public VerificaServicoRedeResponse(bool VerificaServicoRedeResult) {
            this.VerificaServicoRedeResult = VerificaServicoRedeResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDadosServidorParametro", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDadosServidorParametroRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strAplicacao;
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to deserialize.
        /// </summary>
        public GetDadosServidorParametroRequest() {
        }
        
        public GetDadosServidorParametroRequest(string strAplicacao) {
            this.strAplicacao = strAplicacao;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDadosServidorParametroResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDadosServidorParametroResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataSet GetDadosServidorParametroResult;
        
        public GetDadosServidorParametroResponse() {
        }
        
        public GetDadosServidorParametroResponse(System.Data.DataSet GetDadosServidorParametroResult) {
            this.GetDadosServidorParametroResult = GetDadosServidorParametroResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidarUsuarioSenha", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ValidarUsuarioSenhaRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strUsuario;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strSenha;
        
        public ValidarUsuarioSenhaRequest() {
        }
        
        public ValidarUsuarioSenhaRequest(string strUsuario, string strSenha) {
            this.strUsuario = strUsuario;
            this.strSenha = strSenha;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidarUsuarioSenhaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ValidarUsuarioSenhaResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataSet ValidarUsuarioSenhaResult;
        
        public ValidarUsuarioSenhaResponse() {
        }
        
        public ValidarUsuarioSenhaResponse(System.Data.DataSet ValidarUsuarioSenhaResult) {
            this.ValidarUsuarioSenhaResult = ValidarUsuarioSenhaResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlGeral", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornaUrlGeralRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strVersaoPridemex;
        
        public RetornaUrlGeralRequest() {
        }
        
        public RetornaUrlGeralRequest(string strVersaoPridemex) {
            this.strVersaoPridemex = strVersaoPridemex;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlGeralResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornaUrlGeralResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RetornaUrlGeralResult;
        
        public RetornaUrlGeralResponse() {
        }
        
        public RetornaUrlGeralResponse(string RetornaUrlGeralResult) {
            this.RetornaUrlGeralResult = RetornaUrlGeralResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersaoGeral", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class VersaoGeralRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strVersaoPridemex;
        
        public VersaoGeralRequest() {
        }
        
        public VersaoGeralRequest(string strVersaoPridemex) {
            this.strVersaoPridemex = strVersaoPridemex;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersaoGeralResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class VersaoGeralResponse {
        
        /// <summary>
        /// This wrapper carries no members, so an empty element is sent or accepted.
        /// </summary>
        public VersaoGeralResponse() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EstruturaDiretorios", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class EstruturaDiretoriosRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strDB;
        
        public EstruturaDiretoriosRequest() {
        }
        
        public EstruturaDiretoriosRequest(string strDB) {
            this.strDB = strDB;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EstruturaDiretoriosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class EstruturaDiretoriosResponse {
        
        /// <summary>
        /// This wrapper carries no members, so an empty element is sent or accepted.
        /// </summary>
        public EstruturaDiretoriosResponse() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlSistema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornaUrlSistemaRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strVersaoPridemex;
        
        public RetornaUrlSistemaRequest() {
        }
        
        public RetornaUrlSistemaRequest(string strVersaoPridemex) {
            this.strVersaoPridemex = strVersaoPridemex;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlSistemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornaUrlSistemaResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RetornaUrlSistemaResult;
        
        public RetornaUrlSistemaResponse() {
        }
        
        public RetornaUrlSistemaResponse(string RetornaUrlSistemaResult) {
            this.RetornaUrlSistemaResult = RetornaUrlSistemaResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersoesSistemas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class VersoesSistemasRequest {
        
        /// <summary>
        /// Sending this sends an empty VersoesSistemas element.
        /// </summary>
        public VersoesSistemasRequest() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VersoesSistemasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class VersoesSistemasResponse {
        
        public VersoesSistemasResponse() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Log", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LogRequest {
        
        /// <summary>
        /// Sending this sends an empty Log element.
        /// </summary>
        public LogRequest() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LogResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LogResponse {
        
        public LogResponse() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteValidoPorSistema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClienteValidoPorSistemaRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strDB;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strVersaoPridemex;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string strSistema;
        
        public GetClienteValidoPorSistemaRequest() {
        }
        
        /// <summary>
        /// The parameter order follows the Order values 0 to 2 of the body members.
        /// </summary>
        public GetClienteValidoPorSistemaRequest(string strDB, string strVersaoPridemex, string strSistema) {
            this.strDB = strDB;
            this.strVersaoPridemex = strVersaoPridemex;
            this.strSistema = strSistema;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteValidoPorSistemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClienteValidoPorSistemaResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string GetClienteValidoPorSistemaResult;
        
        public GetClienteValidoPorSistemaResponse() {
        }
        
        public GetClienteValidoPorSistemaResponse(string GetClienteValidoPorSistemaResult) {
            this.GetClienteValidoPorSistemaResult = GetClienteValidoPorSistemaResult;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteVersaoBd", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClienteVersaoBdRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strDB;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strVersaoPridemex;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string strSistema;
        
        public GetClienteVersaoBdRequest() {
        }
        
        /// <summary>
        /// The parameter order follows the Order values 0 to 2 of the body members.
        /// </summary>
        public GetClienteVersaoBdRequest(string strDB, string strVersaoPridemex, string strSistema) {
            this.strDB = strDB;
            this.strVersaoPridemex = strVersaoPridemex;
            this.strSistema = strSistema;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteVersaoBdResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClienteVersaoBdResponse {
        
        public GetClienteVersaoBdResponse() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteVersaoSistema", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClienteVersaoSistemaRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string strDB;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string strVersaoPridemex;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string strSistema;
        
        public GetClienteVersaoSistemaRequest() {
        }
        
        /// <summary>
        /// The parameter order follows the Order values 0 to 2 of the body members.
        /// </summary>
        public GetClienteVersaoSistemaRequest(string strDB, string strVersaoPridemex, string strSistema) {
            this.strDB = strDB;
            this.strVersaoPridemex = strVersaoPridemex;
            this.strSistema = strSistema;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClienteVersaoSistemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetClienteVersaoSistemaResponse {
        
        public GetClienteVersaoSistemaResponse() {
        }
    }
#endif
}
