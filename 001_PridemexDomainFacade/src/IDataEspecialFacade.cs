/*
 * Declares listing, saving, fetching by id and deleting by id of DataEspecial records, plus lists
 * filtered by a DateTime, each list having an IObjectDataList paged counterpart.
 */
using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Facade {
    public interface IDataEspecialFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        IList<DataEspecial> Listar();
        void Salvar(DataEspecial e);
        void Excluir(Int32 id);
        IList<DataEspecial> ListarPorData(DateTime data);
        Foundation.Core.IObjectDataList ListarPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarPorDataPaginado(Foundation.Core.IObjectDataList obj, DateTime data);
        DataEspecial Obter(int id);
    }
}
