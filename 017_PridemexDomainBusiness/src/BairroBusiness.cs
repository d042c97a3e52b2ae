/*
 * Business layer for Bairro entities. Every operation is forwarded to the injected
 * IBairroRepository. The only extra logic is validation before a save. The two write methods carry
 * the TransactionScope attribute.
 */
#region Imports
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Contract;
using System.Transactions;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core;
#endregion

namespace Pridemex.Domain.Business
{
    public class BairroBusiness : BaseBusiness, IBairroBusiness
    {
        /// <summary>
        /// Repository supplied by the constructor. All reads and writes in this class go through
        /// it.
        /// </summary>
        private readonly IBairroRepository _rep;

        public BairroBusiness(IBairroRepository rep)
        {
            _rep = rep;
        }
        #region IBairroBusiness Membros

        [TransactionScope]
        public void Salvar(Bairro e)
        {
            // Validation runs first with the "INSERIR" rule set. If it throws, the repository is
            // never called and e.Id keeps its old value.
            e.ValidateThrow("INSERIR");
            int id = _rep.Salvar(e);
            // The Id returned by the repository is written back onto the caller's instance. That
            // instance can then be passed on or identified by its Id.
            e.Id = id;
        }

        public IList<Bairro> Listar()
        {
            return _rep.Listar();
        }

        public IList<Bairro> ListarPorMunicipio(int idMunicipio)
        {
            return _rep.ListarPorMunicipio(idMunicipio);
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        public IObjectDataList ListarPorMunicipioPaginado(IObjectDataList obj, int idMunicipio)
        {
            return _rep.ListarPorMunicipioPaginado(obj, idMunicipio);
        }

        public Bairro Obter(int id)
        {
            return _rep.Obter(id);
        }

        public Bairro ObterPorCodigo(int codigo)
        {
            return _rep.ObterPorCodigo(codigo);
        }

        [TransactionScope]
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }

        #endregion
    }
}
