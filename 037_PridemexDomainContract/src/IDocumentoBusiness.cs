using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Documento"/>.
    /// </summary>
    public interface IDocumentoBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Converte o documento tipado em <see cref="Documento"/> e salva.
        /// </summary>
        void Salvar(IDocumento documento);

        void Salvar(Documento e);

        IList<Documento> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        Documento Obter(int id);

        void Excluir(int id);
    }
}
