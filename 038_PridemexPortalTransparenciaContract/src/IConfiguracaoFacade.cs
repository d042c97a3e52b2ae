using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Configuracao" />.
    /// </summary>
    public interface IConfiguracaoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        void Salvar(Configuracao e);

        /// <summary>
        /// Sem chave: a configuração é um único registro do portal.
        /// </summary>
        Configuracao Obter();
    }
}
