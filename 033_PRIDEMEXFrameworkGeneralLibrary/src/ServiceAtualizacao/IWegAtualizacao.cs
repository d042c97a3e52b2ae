/*
 * Defines the SOAP message shapes for a group of WCF service operations. Each XRequest class is
 * the message sent for operation X, and each XResponse class is the message that comes back. Every
 * request places its WSValidacao value in a SOAP header and its other fields in a body element
 * named by WrapperName. Each response wraps a single result field in an element named after the
 * operation plus "Response". Because no member sets a Name, each field name becomes its XML
 * element name, so renaming a field changes the wire format just as changing a WrapperName,
 * Namespace or Order would.
 */
namespace PRIDEMEX.Framework.General.Library.ServiceAtualizacao
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.ServiceModel;

    /// <summary>
    /// IsWrapped=true puts the body members inside one ClienteDataValidaSistemas element in the
    /// tempuri namespace. DebuggerStepThrough makes the debugger step over these members.
    /// EditorBrowsable Advanced hides the type from IntelliSense under default settings.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="ClienteDataValidaSistemas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClienteDataValidaSistemasRequest
    {
        /// <summary>
        /// Order=0 makes cdCliente the first element inside the wrapper, and the element is named
        /// cdCliente after the field.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public int cdCliente;
        /// <summary>
        /// A MessageHeader member travels in the SOAP header, outside the body wrapper, so it takes
        /// no part in the body Order sequence.
        /// </summary>
        [MessageHeader(Namespace="http://tempuri.org/")]
        public WSValidacao WSValidacao;

        /// <summary>
        /// WCF needs the parameterless constructor to create the object before it fills the fields
        /// from an incoming message.
        /// </summary>
        public ClienteDataValidaSistemasRequest()
        {
        }

        /// <summary>
        /// The header value comes first in the parameter list, followed by the body members in
        /// their Order sequence.
        /// </summary>
        public ClienteDataValidaSistemasRequest(WSValidacao WSValidacao, int cdCliente)
        {
            this.WSValidacao = WSValidacao;
            this.cdCliente = cdCliente;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="ClienteDataValidaSistemasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ClienteDataValidaSistemasResponse
    {
        /// <summary>
        /// The single result element is named ClienteDataValidaSistemasResult inside the
        /// ClienteDataValidaSistemasResponse wrapper.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public string ClienteDataValidaSistemasResult;

        public ClienteDataValidaSistemasResponse()
        {
        }

        public ClienteDataValidaSistemasResponse(string ClienteDataValidaSistemasResult)
        {
            this.ClienteDataValidaSistemasResult = ClienteDataValidaSistemasResult;
        }
    }

    /// <summary>
    /// Here the attributes are listed in a different order from the other classes, which has no
    /// effect on behaviour.
    /// </summary>
    [MessageContract(WrapperName="DataServidorValida", WrapperNamespace="http://tempuri.org/", IsWrapped=true), GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class DataServidorValidaRequest
    {
        /// <summary>
        /// The value is sent as a plain string element, and nothing in this class checks or parses
        /// it.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public string data;
        [MessageHeader(Namespace="http://tempuri.org/")]
        public WSValidacao WSValidacao;

        public DataServidorValidaRequest()
        {
        }

        public DataServidorValidaRequest(WSValidacao WSValidacao, string data)
        {
            this.WSValidacao = WSValidacao;
            this.data = data;
        }
    }

    [MessageContract(WrapperName="DataServidorValidaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true), GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class DataServidorValidaResponse
    {
        /// <summary>
        /// The result arrives as an xs:boolean element that WCF reads into this field.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public bool DataServidorValidaResult;

        public DataServidorValidaResponse()
        {
        }

        public DataServidorValidaResponse(bool DataServidorValidaResult)
        {
            this.DataServidorValidaResult = DataServidorValidaResult;
        }
    }

    /// <summary>
    /// This request has no body members, so its wrapper element is empty and only the WSValidacao
    /// header carries data.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="RetornaMigrator", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaMigratorRequest
    {
        [MessageHeader(Namespace="http://tempuri.org/")]
        public WSValidacao WSValidacao;

        public RetornaMigratorRequest()
        {
        }

        public RetornaMigratorRequest(WSValidacao WSValidacao)
        {
            this.WSValidacao = WSValidacao;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="RetornaMigratorResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaMigratorResponse
    {
        /// <summary>
        /// Migrator is the XML type with the NomeArquivo, Versao and UrlDownload elements, read in
        /// that order.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.Migrator RetornaMigratorResult;

        public RetornaMigratorResponse()
        {
        }

        public RetornaMigratorResponse(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.Migrator RetornaMigratorResult)
        {
            this.RetornaMigratorResult = RetornaMigratorResult;
        }
    }

    /// <summary>
    /// This is another request with only a header, sent with an empty RetornaUrlDownloadProducao
    /// wrapper.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="RetornaUrlDownloadProducao", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaUrlDownloadProducaoRequest
    {
        [MessageHeader(Namespace="http://tempuri.org/")]
        public WSValidacao WSValidacao;

        public RetornaUrlDownloadProducaoRequest()
        {
        }

        public RetornaUrlDownloadProducaoRequest(WSValidacao WSValidacao)
        {
            this.WSValidacao = WSValidacao;
        }
    }

    [MessageContract(WrapperName="RetornaUrlDownloadProducaoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true), GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class RetornaUrlDownloadProducaoResponse
    {
        /// <summary>
        /// The result is one string element, with no conversion done here.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public string RetornaUrlDownloadProducaoResult;

        public RetornaUrlDownloadProducaoResponse()
        {
        }

        public RetornaUrlDownloadProducaoResponse(string RetornaUrlDownloadProducaoResult)
        {
            this.RetornaUrlDownloadProducaoResult = RetornaUrlDownloadProducaoResult;
        }
    }

    /// <summary>
    /// This request carries three body elements plus the header.
    /// </summary>
    [MessageContract(WrapperName="SalvarAtualizacaoSistema", WrapperNamespace="http://tempuri.org/", IsWrapped=true), GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class SalvarAtualizacaoSistemaRequest
    {
        /// <summary>
        /// The Order values 0, 1 and 2 fix the wire sequence as sgSistema, cdCliente, dsNovaVersao.
        /// Moving the field declarations around in the source would not change that sequence.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public string sgSistema;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=1)]
        public int cdCliente;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=2)]
        public string dsNovaVersao;
        [MessageHeader(Namespace="http://tempuri.org/")]
        public WSValidacao WSValidacao;

        public SalvarAtualizacaoSistemaRequest()
        {
        }

        /// <summary>
        /// The constructor takes the body arguments in the same 0-to-2 Order sequence after the
        /// header, so positional callers must keep sgSistema before cdCliente.
        /// </summary>
        public SalvarAtualizacaoSistemaRequest(WSValidacao WSValidacao, string sgSistema, int cdCliente, string dsNovaVersao)
        {
            this.WSValidacao = WSValidacao;
            this.sgSistema = sgSistema;
            this.cdCliente = cdCliente;
            this.dsNovaVersao = dsNovaVersao;
        }
    }

    [MessageContract(WrapperName="SalvarAtualizacaoSistemaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true), GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class SalvarAtualizacaoSistemaResponse
    {
        /// <summary>
        /// The result is a single boolean element in the SalvarAtualizacaoSistemaResponse wrapper.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public bool SalvarAtualizacaoSistemaResult;

        public SalvarAtualizacaoSistemaResponse()
        {
        }

        public SalvarAtualizacaoSistemaResponse(bool SalvarAtualizacaoSistemaResult)
        {
            this.SalvarAtualizacaoSistemaResult = SalvarAtualizacaoSistemaResult;
        }
    }

    [MessageContract(WrapperName="SistemasDisponiveisCliente", WrapperNamespace="http://tempuri.org/", IsWrapped=true), GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class SistemasDisponiveisClienteRequest
    {
        /// <summary>
        /// The client code is the only body element, and it is sent as xs:int.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public int cdCliente;
        [MessageHeader(Namespace="http://tempuri.org/")]
        public WSValidacao WSValidacao;

        public SistemasDisponiveisClienteRequest()
        {
        }

        public SistemasDisponiveisClienteRequest(WSValidacao WSValidacao, int cdCliente)
        {
            this.WSValidacao = WSValidacao;
            this.cdCliente = cdCliente;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="SistemasDisponiveisClienteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SistemasDisponiveisClienteResponse
    {
        /// <summary>
        /// The array is written as a SistemasDisponiveisClienteResult element holding one Sistema
        /// element per entry, in array order.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.Sistema[] SistemasDisponiveisClienteResult;

        public SistemasDisponiveisClienteResponse()
        {
        }

        public SistemasDisponiveisClienteResponse(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.Sistema[] SistemasDisponiveisClienteResult)
        {
            this.SistemasDisponiveisClienteResult = SistemasDisponiveisClienteResult;
        }
    }

    [MessageContract(WrapperName="UsuarioAutorizado", WrapperNamespace="http://tempuri.org/", IsWrapped=true), GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class UsuarioAutorizadoRequest
    {
        /// <summary>
        /// The wire order is cdCliente, then dsSenha, then dsEmail, and it follows Order, not the
        /// order of the parameter names.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public int cdCliente;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=1)]
        public string dsSenha;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=2)]
        public string dsEmail;
        [MessageHeader(Namespace="http://tempuri.org/")]
        public WSValidacao WSValidacao;

        public UsuarioAutorizadoRequest()
        {
        }

        /// <summary>
        /// The arguments follow the Order sequence after the header: client code, then dsSenha,
        /// then dsEmail.
        /// </summary>
        public UsuarioAutorizadoRequest(WSValidacao WSValidacao, int cdCliente, string dsSenha, string dsEmail)
        {
            this.WSValidacao = WSValidacao;
            this.cdCliente = cdCliente;
            this.dsSenha = dsSenha;
            this.dsEmail = dsEmail;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="UsuarioAutorizadoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class UsuarioAutorizadoResponse
    {
        /// <summary>
        /// DataSet writes and reads itself as XML through its own serialization, so the tables and
        /// columns the caller sees come from the message rather than from this class.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public DataSet UsuarioAutorizadoResult;

        public UsuarioAutorizadoResponse()
        {
        }

        public UsuarioAutorizadoResponse(DataSet UsuarioAutorizadoResult)
        {
            this.UsuarioAutorizadoResult = UsuarioAutorizadoResult;
        }
    }

    [MessageContract(WrapperName="ValidarChave", WrapperNamespace="http://tempuri.org/", IsWrapped=true), GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough]
    public class ValidarChaveRequest
    {
        /// <summary>
        /// The ClienteServidor object goes first, and its element order comes from the Order values
        /// on its own properties. This operation names its client code codigoCliente, not
        /// cdCliente, so the element name differs from the other requests.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor clienteServidor;
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=1)]
        public int codigoCliente;
        [MessageHeader(Namespace="http://tempuri.org/")]
        public WSValidacao WSValidacao;

        public ValidarChaveRequest()
        {
        }

        /// <summary>
        /// The parameters are the header, then clienteServidor (Order 0), then codigoCliente (Order
        /// 1).
        /// </summary>
        public ValidarChaveRequest(WSValidacao WSValidacao, PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor clienteServidor, int codigoCliente)
        {
            this.WSValidacao = WSValidacao;
            this.clienteServidor = clienteServidor;
            this.codigoCliente = codigoCliente;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="ValidarChaveResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ValidarChaveResponse
    {
        /// <summary>
        /// The response returns the same ClienteServidor type that the request sends, read from the
        /// ValidarChaveResult element.
        /// </summary>
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor ValidarChaveResult;

        public ValidarChaveResponse()
        {
        }

        public ValidarChaveResponse(PRIDEMEX.Framework.General.Library.ServiceAtualizacao.ClienteServidor ValidarChaveResult)
        {
            this.ValidarChaveResult = ValidarChaveResult;
        }
    }
}
