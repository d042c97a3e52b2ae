/*
 * Static configuration for the web domain layer: the system code and parameter code, lock-guarded
 * routing and parameter-validation flags, and the startup hooks. Init registers GlobalInitInternal
 * on GlobalSetting.Init, which fills a shared dictionary with company, system, customer and report
 * header values and then hands it to the optional GlobalInit callback. SessionInit maps routes
 * when routing is enabled.
 */
using System;
using System.Collections.Generic;
using System.Web.Routing;
using Pridemex.Domain.Core;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Web
{
    public static class WebDomainSetting
    {
        private static string _siglaParametro;
        public static string Sistema { get; set; }
        public static string SistemaParametro
        {
            get
            {
                // The parameter code is read lazily from DomainHelper.Sistema and cached;
                // assigning a non-empty value overrides it, and assigning an empty one makes the
                // next read reload it.
                if (_siglaParametro.IsEmpty())
                {
                    _siglaParametro = DomainHelper.Sistema.SiglaParametro;
                }
                return _siglaParametro;
            }
            set { _siglaParametro = value; }
        }

        /// <summary>
        /// Both flag properties below share this lock, so reads and writes of the flags are
        /// serialized across threads.
        /// </summary>
        internal static readonly object Locker = new object();
        private static bool _routingEnabled;
        public static bool HabilitaRoteamento
        {
            get
            {
                lock (Locker)
                {
                    return _routingEnabled;
                }
            }
            set
            {
                lock (Locker)
                {
                    _routingEnabled = value;
                }
            }
        }
        /// <summary>
        /// Defaults to true, so IsParametroValido runs the parameter check unless startup code
        /// turns this off.
        /// </summary>
        private static bool _isValidaParametro = true;
        public static bool IsValidaParametro
        {
            get
            {
                lock (Locker)
                {
                    return _isValidaParametro;
                }
            }
            set
            {
                lock (Locker)
                {
                    _isValidaParametro = value;
                }
            }
        }

        public static Action<IDictionary<string, object>> GlobalInit { get; set; }

        public static void Init()
        {
            ValidatorSetting.Init();

            // GlobalInitInternal runs only when GlobalSetting raises Init, so Init must be called
            // before that happens for the values below to be filled.
            GlobalSetting.Init += GlobalInitInternal;
        }

        public static void SessionInit()
        {
            if (HabilitaRoteamento)
            {
                RouteTable.Routes.Configure();
            }
        }

        private static void GlobalInitInternal(IDictionary<string, object> args)
        {
            //Constantes relacionadas à empresa
            args.TrySetValue("CompanyName", "EMPRESA EXEMPLO S.A.");
            args.TrySetValue("CompanyLogo", "~/UI/img/logo.png");
            args.TrySetValue("CompanyAddress", "RUA EXEMPLO, 100 - CENTRO - CIDADE/UF");
            args.TrySetValue("CompanyPhone", "(000) 0000-0000");
            args.TrySetValue("CompanyEmail", "contato@empresa.example");
            args.TrySetValue("CompanyWebsite", "www.empresa.example");
            
            //Constantes relacionadas ao sistema
            SetGlobalSistema(args);

            //Constantes relacionadas ao cliente
            SetGlobalInstituicao(args);

            //Constantes relacionadas ao relatório
            SetGlobalRelatorio(args);

            // The application callback runs last, after every built-in entry has been set, and is
            // skipped when none was assigned.
            if (GlobalInit.IsNotNull())
            {
                GlobalInit(args);
            }
        }
        private static void SetGlobalInstituicao(IDictionary<string, object> args)
        {
            var customerFacade = IoC.TryResolve<Facade.IInstituicaoFacade>();
            if (customerFacade.IsNotNull())
            {
                Instituicao customer = customerFacade.Obter();
                // A customer with Id 0 or less counts as missing and gets only a placeholder name,
                // logo and address; with no IInstituicaoFacade registered, no customer keys are
                // set at all.
                if (customer.IsNotNull() && (customer.Id > 0))
                {
                    string logo = customer.GetLogo();
                    args.TrySetValue("Customer", customer);
                    args.TrySetValue("CustomerId", customer.Id);
                    args.TrySetValue("CustomerName", customer.Nome);
                    args.TrySetValue("CustomerAddress", customer.Endereco);
                    args.TrySetValue("CustomerIdentification", customer.CNPJ);
                    args.TrySetValue("CustomerLogo", logo);
                }
                else
                {
                    args.TrySetValue("CustomerName", "EMPRESA EXEMPLO S.A.");
                    args.TrySetValue("CustomerLogo", "~/UI/img/logo.png");
                    args.TrySetValue("CustomerAddress", "RUA EXEMPLO, 100 - CENTRO - CIDADE/UF");
                }
            }
        }
        private static void SetGlobalSistema(IDictionary<string, object> args)
        {
            var productFacade = IoC.TryResolve<Facade.ISistemaFacade>();
            if (productFacade.IsNotNull())
            {
                // A null lookup falls back to Sistema.Empty so the product keys are still set;
                // ProductVersion comes from this assembly's version, not from the product record.
                Sistema product = productFacade.Obter(WebDomainSetting.Sistema) ?? Entities.Sistema.Empty;

                if (product.IsNotNull())
                {
                    args.TrySetValue("Product", product);
                    args.TrySetValue("ProductId", product.Codigo);
                    args.TrySetValue("ProductName", product.Nome);
                    args.TrySetValue("ProductVersion", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                }
            }
        }
        private static void SetGlobalRelatorio(IDictionary<string, object> args)
        {
            var cabecalhoRelatorioFacade = IoC.TryResolve<Facade.ICabecalhoRelatorioFacade>();
            if (cabecalhoRelatorioFacade.IsNotNull())
            {
                // Finds the EnumSistema whose sigla matches the Sistema code and loads that
                // system's report header; its three field values and its user-display flag become
                // the report keys.
                var sistema = EnumHelper.GetEnumByWhere<EnumSistema>(x => x.GetSigla() == WebDomainSetting.Sistema);
                CabecalhoRelatorio cabecalhoRelatorio = cabecalhoRelatorioFacade.Obter(sistema);
                if (cabecalhoRelatorio.IsNotNull())
                {
                    args.TrySetValue("ReportField_1", cabecalhoRelatorio.ValorCampo1);
                    args.TrySetValue("ReportField_2", cabecalhoRelatorio.ValorCampo2);
                    args.TrySetValue("ReportField_3", cabecalhoRelatorio.ValorCampo3);
                    args.TrySetValue("ReportUserName", cabecalhoRelatorio.IsExibeUsuario);
                }
            }
        }

    }
}
