using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Configuracao" />.
    /// </summary>
    public interface IConfiguracaoBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Sem chave: a configuração é um único registro do portal.
        /// </summary>
        Configuracao Obter();
        void Salvar(Configuracao e);
        Configuracao Obter(int id);
        void Excluir(int id);
        IList<Configuracao> Listar();
    }
}
