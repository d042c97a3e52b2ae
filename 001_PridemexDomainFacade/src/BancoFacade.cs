/*
 * Gives callers access to bank records (Banco) by passing every call unchanged to the
 * IBancoBusiness instance supplied through the constructor. The facade holds no logic of its own.
 * Each operation (listing, paged listing, lookup by id or code, save, delete) carries the
 * [AutoResult] attribute.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;


namespace Pridemex.Domain.Facade
{
    public class BancoFacade : BaseFacade, IBancoFacade
    {
        private readonly IBancoBusiness _bus;

        public BancoFacade(IBancoBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public IList<Banco> Listar()
        {
            return _bus.Listar();
        }

        /// <summary>
        /// The paging request object goes straight to the business layer, and that layer's result
        /// is returned as is.
        /// </summary>
        [AutoResult]
        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _bus.ListarPaginado(obj);
        }

        [AutoResult]
        public void Excluir(int id)
        {
            _bus.Excluir(id);
        }

        [AutoResult]
        public Banco ObterPorCodigo(string codigo)
        {
            return _bus.ObterPorCodigo(codigo);
        }

        [AutoResult]
        public Banco Obter(int id)
        {
            return _bus.Obter(id);
        }

        [AutoResult]
        public void Salvar(Banco e)
        {
            _bus.Salvar(e);
        }
    }
}
