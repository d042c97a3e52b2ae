/*
 * Manages Parametro records through the injected IParametroRepository, forwarding saves, lookups
 * by id or by EnumTipoParametro, deletions and full listings. A bulk Salvar loops over the
 * single-item save.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Business
{
    public class ParametroBusiness : BaseBusiness, IParametroBusiness
    {
        private readonly IParametroRepository _rep;

        public ParametroBusiness(IParametroRepository rep)
            : base()
        {
            this._rep = rep;
        }

        public void Salvar(Parametro e)
        {
            this._rep.Salvar(e);
        }

        public void Salvar(IList<Parametro> list)
        {
            // Items are saved one at a time in list order through Salvar(Parametro). An empty list
            // saves nothing, and a null list throws when enumerated. An exception from one item
            // stops the loop, so later items are not attempted.
            foreach (var item in list)
            {
                Salvar(item);
            }
        }

        public Parametro Obter(int id)
        {
            return this._rep.Obter(id);
        }

        /// <summary>
        /// Looks up a parameter by its type; the payroll classes rely on this for the
        /// TipoSistemaFolha setting.
        /// </summary>
        public Parametro ObterPorTipo(EnumTipoParametro tipo)
        {
            return _rep.ObterPorTipo(tipo);
        }

        public void Excluir(int id)
        {
            this._rep.Excluir(id);
        }

        public IList<Parametro> Listar()
        {
            return this._rep.Listar();
        }
    }
}
