using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Banco"/>.
    /// </summary>
    public interface IBancoBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR") e salva.
        /// </summary>
        void Salvar(Banco e);

        Banco ObterPorCodigo(string codigo);

        Banco Obter(int id);

        /// <summary>
        /// Valida (regras "EXCLUIR") e exclui.
        /// </summary>
        void Excluir(int id);

        IList<Banco> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);
    }
}
