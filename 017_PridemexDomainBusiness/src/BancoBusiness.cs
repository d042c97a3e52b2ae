/*
 * Handles bank records through IBancoRepository, passing lookups by id or code and list queries
 * straight through. Salvar and Excluir are the only members with rules: each runs ValidateThrow
 * before writing, using "INSERIR" on the given entity or "EXCLUIR" on the record reloaded by id.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Business
{
    public class BancoBusiness : BaseBusiness, IBancoBusiness
    {
        private IBancoRepository _rep;
        /// <summary>
        /// The parameter is named bus but holds the repository, and only this constructor assigns
        /// _rep.
        /// </summary>
        public BancoBusiness(IBancoRepository bus)
        {
            _rep = bus;
        }

        [TransactionScope]
        public void Salvar(Banco e)
        {
            e.ValidateThrow("INSERIR");
            _rep.Salvar(e);
        }

        public Banco ObterPorCodigo(string codigo)
        {
            return _rep.ObterPorCodigo(codigo);
        }

        public Banco Obter(int id)
        {
            return _rep.Obter(id);
        }

        [TransactionScope]
        public  void Excluir (int id)
        {
            ValidarExcluir(id);
            _rep.Excluir(id);
        }

        public IList<Banco> Listar()
        {
            return _rep.Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        private void ValidarExcluir(int id)
        {
            var e = Obter(id);
            e.ValidateThrow("EXCLUIR");
        }
    }
}
