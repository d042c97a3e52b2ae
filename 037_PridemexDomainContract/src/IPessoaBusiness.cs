using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de pessoas (<see cref="IPessoa"/>): física, jurídica ou especial.
    /// </summary>
    public interface IPessoaBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Salva a pessoa pelo seu tipo e, em seguida, os seus documentos e contatos.
        /// </summary>
        void Salvar(IPessoa e);

        IPessoa Obter(int id);

        IPessoa ObterPorCpf(string cpf);

        IPessoa ObterPorCnpj(string cnpj);

        IPessoa ObterPessoaEspecial(string identificador);

        IList<IPessoa> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        void Excluir(int id);
    }
}
