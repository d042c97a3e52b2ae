/*
 * Passes PessoaJuridica operations to an injected repository. Salvar is the only method that adds
 * logic: it validates the entity under the INSERIR context before persisting it. It then copies
 * the key returned by the repository into e.Id.
 */
namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Domain.Security;
    using Pridemex.Foundation.Core;
    using System.Collections.Generic;

    public class PessoaJuridicaBusiness : BaseBusiness, IPessoaJuridicaBusiness
    {
        private readonly IPessoaJuridicaRepository _rep;

        public PessoaJuridicaBusiness(IPessoaJuridicaRepository rep)
        {
            this._rep = rep;
        }

        public void Salvar(PessoaJuridica e)
        {
            // Validation runs before the repository call, so if ValidateThrow throws, nothing is
            // stored and e.Id keeps its previous value.
            e.ValidateThrow("INSERIR");

            var result = this._rep.Salvar(e);
            // Writing the returned key back lets callers holding e read its stored Id.
            e.Id = result;
        }
		
		public IList<PessoaJuridica> Listar()
        {
            return this._rep.Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return this._rep.ListarPaginado(obj);
        }

        public PessoaJuridica ObterPorCnpj(string cnpj)
        {
            return this._rep.ObterPorCnpj(cnpj);
        }

        public PessoaJuridica Obter(int id)
        {
            return this._rep.Obter(id);
        }
		

        public void Excluir(int id)
        {
            this._rep.Excluir(id);
        }
    }
}
