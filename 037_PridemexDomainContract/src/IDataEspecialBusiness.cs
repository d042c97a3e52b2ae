using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="DataEspecial"/>.
    /// </summary>
    public interface IDataEspecialBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR") e salva.
        /// </summary>
        void Salvar(DataEspecial e);

        IList<DataEspecial> Listar();

        IList<DataEspecial> ListarPorData(DateTime data);

        IObjectDataList ListarPaginado(IObjectDataList obj);

        IObjectDataList ListarPorDataPaginado(IObjectDataList obj, DateTime data);

        /// <summary>
        /// Valida (regras "EXCLUIR") e exclui.
        /// </summary>
        void Excluir(int id);

        DataEspecial Obter(int id);
    }
}
