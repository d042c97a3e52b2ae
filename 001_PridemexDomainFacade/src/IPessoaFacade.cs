/*
 * Declares person operations. Salvar and the lookups by id, CPF, CNPJ or special identifier all
 * work through IPessoa, while the per-kind lists return PessoaFisica, PessoaJuridica or
 * PessoaEspecial. Etnia has its own fetch, list and paged list methods.
 */
using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Facade para a entidade <see cref="PessoaFisica" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface IPessoaFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        void Salvar(IPessoa e);
        IPessoa ObterPessoa(Int32 id);
        IPessoa ObterPessoaPorCpf(string cpf);
        IPessoa ObterPessoaPorCnpj(string cnpj);
        IPessoa ObterPessoaEspecial(string identificador);
        Etnia ObterEtnia(Int32 id);
        Etnia ObterEtniaPorCodigo(Int32 codigo);
        IList<PessoaFisica> ListarPessoaFisica();
        IList<PessoaJuridica> ListarPessoaJuridica();
        IList<PessoaEspecial> ListarPessoaEspecial();
        /// <summary>
        /// ListarPessoa and ListarPaginado are the untyped listings, and their items come as
        /// IPessoa. Callers that need kind-specific members use the typed lists instead.
        /// </summary>
        IList<IPessoa> ListarPessoa();
        IList<Etnia> ListarEtnia();
        IObjectDataList ListarPessoaFisicaPaginado(IObjectDataList obj);
        IObjectDataList ListarPessoaJuridicaPaginado(IObjectDataList obj);
        IObjectDataList ListarPessoaEspecialPaginado(IObjectDataList obj);
        IObjectDataList ListarPaginado(IObjectDataList obj);
        IObjectDataList ListarEtniaPaginado(IObjectDataList obj);
    }
}
