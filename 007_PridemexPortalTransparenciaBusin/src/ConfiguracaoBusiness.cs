/*
 * Manages Configuracao records by forwarding every call to the injected IConfiguracaoRepository.
 * Besides the id-based lookup, a parameterless Obter asks the repository for a single record
 * without any key.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Business
{
    public class ConfiguracaoBusiness : BaseBusiness, IConfiguracaoBusiness
    {
        private readonly IConfiguracaoRepository _rep;

        public ConfiguracaoBusiness(IConfiguracaoRepository rep)
            : base()
        {
            this._rep = rep;
        }

        public Configuracao Obter()
        {
            return this._rep.Obter();
        }

        public void Salvar(Configuracao e)
        {
            this._rep.Salvar(e);
        }

        public Configuracao Obter(int id)
        {
            return this._rep.Obter(id);
        }

        /// <summary>
        /// Excluir is the only method in this class that carries the TransactionScope aspect
        /// attribute; Salvar and the lookups do not.
        /// </summary>
        [TransactionScope]
        public void Excluir(int id)
        {
            this._rep.Excluir(id);
        }

        public IList<Configuracao> Listar()
        {
            return this._rep.Listar();
        }
    }
}
