using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Contato"/>.
    /// </summary>
    public interface IContatoBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Salva conforme a ação do contato (incluir, alterar ou excluir).
        /// </summary>
        void Salvar(Contato e);

        IList<Contato> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        Contato Obter(int id);

        void Excluir(int id);
    }
}
