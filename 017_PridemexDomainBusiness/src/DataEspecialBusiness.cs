/*
 * Manages special-date records over IDataEspecialRepository, with optional filtering by a DateTime
 * for both full and paged listings. Saves are validated with the "INSERIR" key and deletes with
 * "EXCLUIR" before the repository is touched.
 */
using System;
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Business
{
    public class DataEspecialBusiness : BaseBusiness, IDataEspecialBusiness
    {
          private readonly IDataEspecialRepository _rep;

          public DataEspecialBusiness(IDataEspecialRepository rep)
        {
            _rep = rep;
        }

          [TransactionScope]
          public void Salvar(DataEspecial e)
        {
            e.ValidateThrow("INSERIR");
            _rep.Salvar(e);
        }

        public IList<DataEspecial> Listar()
        {
            return _rep.Listar();
        }

        public IList<DataEspecial> ListarPorData(DateTime data)
        {
            return _rep.ListarPorData(data);
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        /// <summary>
        /// The paging state in obj is passed to the repository together with the date filter.
        /// </summary>
        public IObjectDataList ListarPorDataPaginado(IObjectDataList obj , DateTime data)
        {
            return _rep.ListarPorDataPaginado(obj,data);
        }

        [TransactionScope]
        public void Excluir(int id)
        {
            // The record is reloaded by id so the "EXCLUIR" check runs against stored data before
            // the row is deleted.
            var  e = Obter(id);
            e.ValidateThrow("EXCLUIR");
            _rep.Excluir(id);
        }

        public DataEspecial Obter(int id)
        {
            return _rep.Obter(id);
        }
    }
}
