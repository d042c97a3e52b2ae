/*
 * Business layer for Logradouro entities, forwarding every call to ILogradouroRepository. A save
 * is validated first, and the Id from the repository is written back onto the entity. Lists can be
 * filtered by idTipo, either whole or paged.
 */
#region Imports
using System.Collections.Generic;
using System.Transactions;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Contract;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core;
#endregion

namespace Pridemex.Domain.Business
{
    public class LogradouroBusiness : BaseBusiness, ILogradouroBusiness
    {
        #region Construtores
        private readonly ILogradouroRepository _rep;

        public LogradouroBusiness(ILogradouroRepository rep)
        {
            _rep = rep;
        }
        #endregion

        #region ILogradouroBusiness Membros

        /// <summary>
        /// Método para salvar um logradouro (inserir ou modificar).
        /// Depois de salvar, atualiza o ID.
        /// </summary>
        [TransactionScope]
        public void Salvar(Logradouro e)
        {
            // The "INSERIR" rule set is used for every save, whether the entity is new or already
            // stored. A throw here stops the repository call.
            e.ValidateThrow("INSERIR");
            int id = _rep.Salvar(e);
            // Overwriting e.Id with the repository result is how the caller gets the Id after an
            // insert.
            e.Id = id;
        }

        public IList<Logradouro> Listar()
        {
            return _rep.Listar();
        }

        public IList<Logradouro> ListarPorTipo(int idTipo)
        {
            return _rep.ListarPorTipo(idTipo);
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        public IObjectDataList ListarPorTipoPaginado(IObjectDataList obj, int idTipo)
        {
            // Paged form of ListarPorTipo. The IObjectDataList passed in goes to the repository
            // unchanged, together with idTipo.
            return _rep.ListarPorTipoPaginado(obj, idTipo);
        }

        public Logradouro Obter(int id)
        {
            return _rep.Obter(id);
        }

        [TransactionScope]
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }

        #endregion
    }
}
