/*
 * Exposes save, delete, list, paged list, list-by-date and fetch-by-id operations for DataEspecial
 * records by passing each call straight to the injected business object and returning its result
 * unchanged. Every public method carries the AutoResult attribute.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using System.Collections.Generic;
using System;

namespace Pridemex.Domain.Facade
{
    public class DataEspecialFacade :
        BaseFacade,
        IDataEspecialFacade
    {
        private readonly IDataEspecialBusiness _bus;

        /// <summary>
        /// The business object is stored without a null check, so a null argument only fails when a
        /// method is first called.
        /// </summary>
        public DataEspecialFacade(IDataEspecialBusiness bus)
        {
            _bus = bus;
        }
				
		[AutoResult]
		public void Salvar(DataEspecial e) {
             _bus.Salvar(e);
        }
		[AutoResult]
		public void Excluir(int id) {
             _bus.Excluir(id);
        }
		[AutoResult]
		public IList<DataEspecial> Listar() {
            return _bus.Listar();
        }
		[AutoResult]
        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _bus.ListarPaginado(obj);
        }		
		[AutoResult]
		public IList<DataEspecial> ListarPorData(DateTime data) {
			return _bus.ListarPorData(data);
		}

		[AutoResult]
		public IObjectDataList ListarPorDataPaginado(IObjectDataList obj, DateTime data) {
			return _bus.ListarPorDataPaginado(obj, data);
		}
		[AutoResult]
		public DataEspecial Obter(int id) {
            return _bus.Obter(id);
        }
    }
}
