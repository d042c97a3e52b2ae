/*
 * Business contract for BancoDados: save, delete, fetch by Id, list all, or list those of one
 * server.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="BancoDados" />.
    /// </summary>
    public interface IBancoDadosBusiness : IBusiness, IResultBag<Result>
    {
        void Salvar(BancoDados e);
        void Excluir(int id);
        /// <summary>
        /// Filters by the server's Id.
        /// </summary>
        IList<BancoDados> ListarPorServidor(int idServidor);
        BancoDados Obter(int id);
        IList<BancoDados> Listar();
    }
}
