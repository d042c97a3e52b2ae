/*
 * Supplies the current system, institution and report header to the domain layer. The
 * dontUseSession appSetting picks the source. When it is true, values come from process-wide
 * singletons that are filled lazily from repositories resolved through IoC, with built-in defaults
 * when nothing is stored. Otherwise they are read from GlobalHelper under the keys Product and
 * Customer. GetLogo turns an institution's logo path into a file path when that file exists.
 */
using System;
using System.Configuration;
using System.IO;
using Pridemex.Domain.Entities;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core;
using Pridemex.Domain.Contract;

namespace Pridemex.Domain.Core
{
	public static class DomainHelper
	{
		public static Sistema Sistema
		{
			get
			{
				// In this mode the system is looked up again on every read by the sigla of the
				// EnumSistema singleton, and it is not cached.
				if (ConfigurationManager.AppSettings["dontUseSession"].AsBoolean())
				{
					var sistemaEnum = Singleton<EnumSistema>.GetInstance();
					var business = IoC.TryResolve<ISistemaBusiness>();
					var sistema = business.Obter(sistemaEnum.GetSigla());

					return sistema;
				}
				else
				{
					var sistema = GlobalHelper.GetOrDefault<Sistema>("Product");
					return sistema;
				}
			}
		}

		public static Instituicao Instituicao
		{
			get
			{
				if (ConfigurationManager.AppSettings["dontUseSession"].AsBoolean())
				{
					ICustomer instituicao = Singleton<ICustomer>.GetInstance();
					// The first read fills the singleton through SetInstituicao and later reads
					// reuse it, so changes in the repository go unseen until the singleton is
					// replaced.
					if(instituicao.IsNull())
					{
						SetInstituicao();
						instituicao = Singleton<ICustomer>.GetInstance();
					}
					return instituicao.MapTo<Instituicao>();
				}
				else
				{
					var instituicao = GlobalHelper.GetOrDefault<Instituicao>("Customer");
					return instituicao;
				}
			}
		}

		public static CabecalhoRelatorio CabecalhoRelatorio
		{
			get
			{
				if (ConfigurationManager.AppSettings["dontUseSession"].AsBoolean())
				{
					IReportHeaderFields cabecalhoRelatorio = Singleton<IReportHeaderFields>.GetInstance();
					if (cabecalhoRelatorio.IsNull())
					{
						SetCabecalhoRelatorio();
						cabecalhoRelatorio = Singleton<IReportHeaderFields>.GetInstance();
					}
					return cabecalhoRelatorio.MapTo<CabecalhoRelatorio>();
				}
				else
				{
					// Reads the Customer key, the same key that Instituicao reads in this mode.
					var cabecalhoRelatorio = GlobalHelper.GetOrDefault<CabecalhoRelatorio>("Customer");
					return cabecalhoRelatorio;
				}
            }
        }

        internal static void SetInstituicao()
        {
			ICustomer instituicao = new Customer()
            {
                Nome = "EMPRESA EXEMPLO DE SERVICOS LTDA.",
                CNPJ = "00.000.000/0001-00",
                Endereco = "RUA EXEMPLO, 100 - CENTRO - CIDADE EXEMPLO/UF",
                LogoUrl = "~/UI/img/logo.png",
            };

            var repository = IoC.TryResolve<IInstituicaoRepository>();
            if (repository.IsNotNull())
			{
				var obterInstituicao = repository.Obter();
				// A stored record replaces the defaults only when it has a positive Id, so a
				// missing repository or an empty result keeps them.
				if(obterInstituicao.IsNotNull() && obterInstituicao.Id > 0)
					instituicao = obterInstituicao;
            }
            Singleton<ICustomer>.SetInstance(instituicao);
        }

        internal static void SetCabecalhoRelatorio()
        {
            IReportHeaderFields cabecalhoRelatorio = new ReportHeaderFields()
            {
                IsExibeUsuario = true,
            };

           var repository = IoC.TryResolve<ICabecalhoRelatorioRepository>();
            if (repository.IsNotNull())
            {
                // Reads Sistema, so the system lookup through ISistemaBusiness also runs here.
                var obterCabecalho = repository.Obter(Sistema.Tipo);
                if (obterCabecalho.IsNotNull() && obterCabecalho.Id > 0)
                    cabecalhoRelatorio = obterCabecalho;
            }
            Singleton<IReportHeaderFields>.SetInstance(cabecalhoRelatorio);
        }

        public static string GetLogo(this Instituicao e)
        {
            var retorno = "~/UI/img/logo.png";
            if (e.LogoUrl.IsNotEmpty())
            {
                // A relative LogoUrl is resolved against the folder that Directory.GetParent
                // returns for the application base directory, while an absolute LogoUrl makes
                // Path.Combine return it as it is.
                var projectDir = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).FullName;
                var caminhoLogo = Path.Combine(projectDir, e.LogoUrl);

                if (File.Exists(caminhoLogo))
                {
                    // If LogoUrl is empty or the file is missing, the default ~/UI/img/logo.png is
                    // kept.
                    retorno = caminhoLogo;
                }
            }

            return retorno;
        }
    }
}
