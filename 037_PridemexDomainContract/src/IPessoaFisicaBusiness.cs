using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="PessoaFisica"/>.
    /// </summary>
    public interface IPessoaFisicaBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Salva e copia o Id gravado para a entidade.
        /// </summary>
        void Salvar(PessoaFisica e);

        PessoaFisica Obter(int id);

        PessoaFisica ObterPorCpf(string cpf);

        IList<PessoaFisica> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        void Excluir(int id);
    }
}
