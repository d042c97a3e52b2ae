/*
 * Returns the first Configuracao that the base repository's Query yields, or null when it yields
 * none.
 */
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Core.Data;
using System.Linq;
using Pridemex.PortalTransparencia.Core;
using Dapper;

namespace Pridemex.PortalTransparencia.Repository
{
    public class ConfiguracaoRepository : EntityRepository<Configuracao>, IConfiguracaoRepository
    {

            /// <summary>
            /// Because this is declared with new, a call through an
            /// EntityRepository&lt;Configuracao&gt; reference runs the base Obter instead.
            /// </summary>
            public new Configuracao Obter()
        {

            var configuracoes = this.Query().ToList();
            if (configuracoes.Count > 0)
                return configuracoes.FirstOrDefault();

            return null;
        }

    }
}
