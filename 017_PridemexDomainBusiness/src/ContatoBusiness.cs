/*
 * Passes contact operations to IContatoRepository without any checks of its own. Saving goes
 * through the repository's SalvarAcao and is the only member marked TransactionScope. Excluir
 * deletes by id directly, without first loading or validating the record.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Business
{
    public class ContatoBusiness : BaseBusiness, IContatoBusiness
    {
        private readonly IContatoRepository _rep;
        public ContatoBusiness(IContatoRepository rep)
        {
            _rep = rep;
        }

        [TransactionScope]
        public void Salvar(Contato e)
        {
            _rep.SalvarAcao(e);
        }

        public IList<Contato> Listar()
        {
            return _rep.Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        public Contato Obter(int id)
        {
            return _rep.Obter(id);
        }
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }
    }

}
