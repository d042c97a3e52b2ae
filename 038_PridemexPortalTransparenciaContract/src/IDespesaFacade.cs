/*
 * Facade contract for expenses that exposes only the eight-parameter search, with the same
 * signature as IDespesaBusiness.Pesquisar so the call can be passed on as is.
 */
using System;
using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="Despesa" />.
    /// </summary>
    public interface IDespesaFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// inicial and final bound the period, and tipoDespesa, tipo and filtro are enums from the
        /// entities namespace.
        /// </summary>
        IList<Despesa> Pesquisar(EnumTipoDespesa tipoDespesa, int entidade, DateTime inicial, DateTime final, int codigoFornecedor, EnumTipoFicha tipo, EnumFiltroDespesa filtro, int codigoFiltro);
    }
}
