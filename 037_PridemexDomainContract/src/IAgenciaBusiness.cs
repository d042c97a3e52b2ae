using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Agencia"/>.
    /// </summary>
    public interface IAgenciaBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR") e salva.
        /// </summary>
        void Salvar(Agencia e);

        Agencia Obter(int id);

        Agencia ObterPorNumero(string numero);

        IList<Agencia> Listar();

        IList<Agencia> ListarPorBanco(int idBanco);

        IObjectDataList ListarPaginado(IObjectDataList obj);

        IObjectDataList ListarPorBancoPaginado(IObjectDataList obj, int idBanco);

        /// <summary>
        /// Valida (regras "EXCLUIR") e exclui.
        /// </summary>
        void Excluir(int id);
    }
}
