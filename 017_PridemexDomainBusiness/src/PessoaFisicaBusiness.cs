/*
 * Passes PessoaFisica operations straight to an injected repository, with no validation at this
 * layer. Salvar writes the key returned by the repository back onto the entity, so the caller's
 * instance carries its stored Id afterwards.
 */
namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Domain.Security;
    using Pridemex.Foundation.Core;
    using System.Collections.Generic;

    public class PessoaFisicaBusiness : BaseBusiness, IPessoaFisicaBusiness
    {
        private readonly IPessoaFisicaRepository _rep;

        public PessoaFisicaBusiness(IPessoaFisicaRepository rep)
        {
            this._rep = rep;
        }

        public void Salvar(PessoaFisica e)
        {
            // The repository returns the key of the saved record, and assigning it to e.Id changes
            // the object the caller passed in.
            var result = this._rep.Salvar(e);
            e.Id = result;
        }
		
		public PessoaFisica Obter(int id)
        {
            return this._rep.Obter(id);
        }

        /// <summary>
        /// The CPF string goes to the repository as is; nothing here formats or checks it.
        /// </summary>
        public PessoaFisica ObterPorCpf(string cpf)
        {
            return this._rep.ObterPorCpf(cpf);
        }

        public IList<PessoaFisica> Listar()
        {
            return this._rep.Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return this._rep.ListarPaginado(obj);
        }
		
		public void Excluir(int id)
        {
            this._rep.Excluir(id);
        }
    }
}
