/*
 * Business layer for Cep records. Lookups, plain and paged lists, and deletes are forwarded to
 * ICepRepository. There are three Salvar overloads. The entity overload inserts only when the Cep
 * has no Id yet. The other two pass raw strings and an idMunicipio straight to the repository.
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
    public class CepBusiness : BaseBusiness, ICepBusiness
    {
        #region Construtores

        private readonly ICepRepository _rep;

        public CepBusiness(ICepRepository rep)
        {
            _rep = rep;
        }

        #endregion

        #region ICepBusiness Membros

        [TransactionScope]
        public void Salvar(Cep e)
        {
            // Only entities with Id 0 reach the repository, so this overload never updates a
            // stored Cep. For example, an entity with Id 42 returns at once and nothing is
            // written.
            if (e.Id == 0)
            {
                int id = _rep.Salvar(e);
                // The new Id replaces the 0. Calling Salvar again with the same instance therefore
                // writes nothing.
                e.Id = id;
            }
        }

        [TransactionScope]
        public void Salvar(string numero, string logradouro, int idMunicipio)
        {
            // No entity is built or returned here. The caller gets no Id for whatever the
            // repository stores.
            _rep.Salvar(numero, logradouro, idMunicipio);
        }

        [TransactionScope]
        public void Salvar(string numero, string logradouro, int idMunicipio, string bairro)
        {
            // Same as the overload above, with the bairro also passed as a plain string rather
            // than as an id.
            _rep.Salvar(numero, logradouro, idMunicipio, bairro);
        }

        public Cep Obter(int id)
        {
            return _rep.Obter(id);
        }

        public Cep ObterPorNumero(string numero)
        {
            return _rep.ObterPorNumero(numero);
        }

        public IList<Cep> Listar()
        {
            return _rep.Listar();
        }

        public IList<Cep> ListarPorEstado(EnumTipoEstado estado)
        {
            return _rep.ListarPorEstado(estado);
        }

        public IList<Cep> ListarPorMunicipio(int idMunicipio)
        {
            return _rep.ListarPorMunicipio(idMunicipio);
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        public IObjectDataList ListarPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado)
        {
            return _rep.ListarPorEstadoPaginado(obj, estado);
        }

        public IObjectDataList ListarPorMunicipioPaginado(IObjectDataList obj, int idMunicipio)
        {
            return _rep.ListarPorMunicipioPaginado(obj, idMunicipio);
        }

        [TransactionScope]
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }
        #endregion
    }
}
