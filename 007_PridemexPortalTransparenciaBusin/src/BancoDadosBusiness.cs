/*
 * Exposes saving, deleting, single lookup, full listing and per-server listing of BancoDados
 * records. Each call goes straight to the injected IBancoDadosRepository, with no validation,
 * filtering or ordering added here.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Business
{
    public class BancoDadosBusiness : BaseBusiness, IBancoDadosBusiness
    {
        private readonly IBancoDadosRepository _rep;

        public BancoDadosBusiness(IBancoDadosRepository rep)
            : base()
        {
            this._rep = rep;
        }

        public void Salvar(BancoDados e)
        {
            this._rep.Salvar(e);
        }

        public void Excluir(int id)
        {
            this._rep.Excluir(id);
        }

        /// <summary>
        /// Results come back in whatever order the repository returns them; no sorting is applied
        /// here.
        /// </summary>
        public IList<BancoDados> ListarPorServidor(int idServidor)
        {
            return this._rep.ListarPorServidor(idServidor);
        }

        public BancoDados Obter(int id)
        {
            return this._rep.Obter(id);
        }

        public IList<BancoDados> Listar()
        {
            return this._rep.Listar();
        }
    }
}
