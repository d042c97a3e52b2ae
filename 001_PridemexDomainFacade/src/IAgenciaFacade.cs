/*
 * Declares the operations on Agencia entities: full lists, lists filtered by a bank id, paged
 * lists, lookup by id or by numero, and save and delete by id. Results are reported through the
 * inherited IResultBag of Result.
 */
using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Facade para a entidade <see cref="Agencia" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface IAgenciaFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        System.Collections.Generic.IList<Agencia> Listar();
        System.Collections.Generic.IList<Agencia> ListarPorBanco(Int32 idBanco);
        /// <summary>
        /// Paged variants take and return an IObjectDataList instead of an IList.
        /// </summary>
        Foundation.Core.IObjectDataList ListarPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarPorBancoPaginado(Foundation.Core.IObjectDataList obj, Int32 idBanco);
        Agencia ObterPorNumero(string numero);
        void Salvar(Agencia e);
        void Excluir(Int32 id);
        Agencia Obter(Int32 id);
    }
}
