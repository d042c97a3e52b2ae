/*
 * Forwards each agency operation unchanged to the IAgenciaBusiness supplied at construction and
 * returns its result as is. The facade holds no other state, so lookups, saves, deletes and plain
 * or paged listings behave exactly as that business object does.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Facade
{
    public class AgenciaFacade : BaseFacade, IAgenciaFacade
    {
        readonly IAgenciaBusiness _bus;

        /// <summary>
        /// The business object is stored without a null check, so a null argument surfaces only
        /// when a method is first called.
        /// </summary>
        public AgenciaFacade(IAgenciaBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public Agencia Obter(int id)
        {
            return _bus.Obter(id);
        }

        [AutoResult]
        public Agencia ObterPorNumero(string numero)
        {
            return _bus.ObterPorNumero(numero);
        }

        [AutoResult]
        public void Salvar(Agencia e)
        {
            _bus.Salvar(e);
        }

        [AutoResult]
        public void Excluir(int id)
        {
            _bus.Excluir(id);
        }

        [AutoResult]
        public IList<Agencia> ListarPorBanco(int idBanco)
        {
            return _bus.ListarPorBanco(idBanco);
        }

        [AutoResult]
        public IList<Agencia> Listar()
        {
            return _bus.Listar();
        }

        [AutoResult]
        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _bus.ListarPaginado(obj);
        }

        /// <summary>
        /// The paging object and the bank id go through untouched.
        /// </summary>
        [AutoResult]
        public IObjectDataList ListarPorBancoPaginado(IObjectDataList obj, int idBanco)
        {
            return _bus.ListarPorBancoPaginado(obj, idBanco);
        }
    }
}
