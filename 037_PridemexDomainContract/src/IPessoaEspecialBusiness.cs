using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="PessoaEspecial"/>.
    /// </summary>
    public interface IPessoaEspecialBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Salva e copia o Id gravado para a entidade.
        /// </summary>
        void Salvar(PessoaEspecial e);

        PessoaEspecial Obter(int id);

        PessoaEspecial ObterPorIdentificador(string identificador);

        IList<PessoaEspecial> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        void Excluir(int id);
    }
}
