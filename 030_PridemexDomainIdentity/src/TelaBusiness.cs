/*
 * Business layer for Tela records that forwards each call to the injected ITelaRepository. Both
 * Salvar overloads run inside a TransactionScope aspect. Only the overload that takes a system
 * validates the list, and it throws on failure before anything is written. The listing methods,
 * including the paged IObjectDataList query, pass straight through with no extra checks.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Identity
{
    public class TelaBusiness : BaseBusiness, ITelaBusiness
    {
        //PROPRIEDADE
        private readonly ITelaRepository _rep;

        //CONSTRUTOR
        public TelaBusiness(ITelaRepository rep)
        {
            _rep = rep;
        }

        [TransactionScope]
        public void Salvar(EnumSistema sistema, IList<Tela> lista, bool requerRegra)
        {
            lista.ValidateThrow();

            _rep.Salvar(sistema, lista, requerRegra);
        }

        [TransactionScope]
        public void Salvar(IList<Tela> lista)
        {
            _rep.Salvar(lista);
        }

        public IList<Tela> ListarPorSistema(EnumSistema sistema)
        {
            return _rep.ListarPorSistema(sistema);
        }

        public IList<Tela> ListarPorSistema()
        {
            return _rep.ListarPorSistema();
        }

        public IList<Tela> ListarRoteamento()
        {
            return _rep.ListarRoteamento();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }
    }
}
