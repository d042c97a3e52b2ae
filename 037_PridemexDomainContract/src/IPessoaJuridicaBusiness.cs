using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="PessoaJuridica"/>.
    /// </summary>
    public interface IPessoaJuridicaBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR"), salva e copia o Id gravado para a entidade.
        /// </summary>
        void Salvar(PessoaJuridica e);

        IList<PessoaJuridica> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        PessoaJuridica ObterPorCnpj(string cnpj);

        PessoaJuridica Obter(int id);

        void Excluir(int id);
    }
}
