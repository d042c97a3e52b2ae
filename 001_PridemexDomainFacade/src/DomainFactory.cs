/*
 * Hands out domain facades by interface. Current builds a fresh DomainFactory, which holds no
 * state, and each Get method returns whatever IoC.Resolve yields for the matching facade
 * interface. Callers therefore depend only on the interfaces, and the concrete types come from the
 * container's registrations.
 */
using Pridemex.NewFramework;
using Pridemex.Domain.Identity;

namespace Pridemex.Domain.Facade {
    public class DomainFactory : IDomainFacadeFactory {

        /// <summary>
        /// Every read constructs a new instance instead of caching one, so two reads are never the
        /// same object.
        /// </summary>
        public static IDomainFacadeFactory Current {
            get {
                return new DomainFactory();
            }
        }
        
        public IConfigFacade GetConfig() {
            return IoC.Resolve<IConfigFacade>();
        }

        public IUsuarioFacade GetUsuario() {
            return IoC.Resolve<IUsuarioFacade>();
        }
        
        public IUsuarioCustomFacade GetUsuarioCustom() {
            return IoC.Resolve<IUsuarioCustomFacade>();
        }

        public IAgenciaFacade GetAgencia() {
            return IoC.Resolve<IAgenciaFacade>();
        }

        public IBancoFacade GetBanco() {
            return IoC.Resolve<IBancoFacade>();
        }

        public IEnderecoFacade GetEndereco() {
            return IoC.Resolve<IEnderecoFacade>();
        }

        public IPessoaFacade GetPessoa() {
            return IoC.Resolve<IPessoaFacade>();
        }

        public IInstituicaoFacade GetInstituicao() {
            return IoC.Resolve<IInstituicaoFacade>();
        }

        public ICabecalhoRelatorioFacade GetCabecalhoRelatorio() {
            return IoC.Resolve<ICabecalhoRelatorioFacade>();
        }

        public IDataEspecialFacade GetDataEspecial() {
            return IoC.Resolve<IDataEspecialFacade>();
        }
    }
}
