/*
 * Exposes agency operations as a thin layer over IAgenciaRepository: reads and paged listings pass
 * straight through, optionally filtered by bank id. Salvar and Excluir are the only members with
 * their own rules: each runs ValidateThrow before writing. Salvar checks the given entity with the
 * "INSERIR" key. Excluir first reloads the stored record by id and checks that with the "EXCLUIR"
 * key.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Business
{
    public class AgenciaBusiness : BaseBusiness, IAgenciaBusiness
    {
        private readonly IAgenciaRepository _rep;
               
        public AgenciaBusiness(IAgenciaRepository rep)
        {
            _rep = rep;
        }
        

        [TransactionScope]
        public void Salvar(Agencia e)
        {
            // Validation comes before the repository call, so if ValidateThrow throws, nothing is
            // saved.
            e.ValidateThrow("INSERIR");
            _rep.Salvar(e);
        }

        public Agencia Obter(int id)
        {
            return _rep.Obter(id);
        }

        public Agencia ObterPorNumero(string numero)
        {
            return _rep.ObterPorNumero(numero);
        }

        public IList<Agencia> Listar()
        {
            return _rep.Listar();
        }

        public IList<Agencia> ListarPorBanco(int idBanco)
        {
            return _rep.ListarPorBanco(idBanco);
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        public IObjectDataList ListarPorBancoPaginado(IObjectDataList obj,int idBanco)
        {
            return _rep.ListarPorBancoPaginado(obj,idBanco);
        }

        [TransactionScope]
        public  void Excluir(int id)
        {
            // This has to run before _rep.Excluir, because once the row is deleted there is
            // nothing left to load and check.
            ValidarExcluir(id);
            _rep.Excluir(id);
        }

        private void ValidarExcluir(int id)
        {
            var e = Obter(id);
            e.ValidateThrow("EXCLUIR");
        }
    }
}
