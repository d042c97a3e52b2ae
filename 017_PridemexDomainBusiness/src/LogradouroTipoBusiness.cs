/*
 * Read-only business layer for LogradouroTipo. It offers a full list, a paged list, a lookup by
 * int Id and a lookup by a string code, each forwarded to ILogradouroTipoRepository. It has no
 * save or delete and no TransactionScope attributes.
 */
#region Imports
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Contract;
using Pridemex.Foundation.Core;
#endregion

namespace Pridemex.Domain.Business
{
    public class LogradouroTipoBusiness : BaseBusiness, ILogradouroTipoBusiness
    {
        #region Construtores
        private readonly ILogradouroTipoRepository _rep;

        public LogradouroTipoBusiness(ILogradouroTipoRepository rep)
        {
            _rep = rep;
        }
        #endregion

        #region ILogradouroTipoBusiness Membros
        public IList<LogradouroTipo> Listar()
        {
            return _rep.Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        public LogradouroTipo Obter(int id)
        {
            return _rep.Obter(id);
        }

        public LogradouroTipo ObterTipoLogradouroPorCodDNE(string codigo)
        {
            // The code is a string, unlike Obter's int Id. It is passed to the repository
            // unchanged, with no trimming or null check here.
            return _rep.ObterTipoLogradouroPorCodDNE(codigo);
        }
        #endregion
    }
}
