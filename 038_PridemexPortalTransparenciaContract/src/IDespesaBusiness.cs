/*
 * Business contract for expenses: lookup by id, full listing, and one search that combines expense
 * type, entity, date range, supplier, record type and an extra filter with its code.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Negócio da entidade <see cref="Despesa" />.
    /// </summary>
    public interface IDespesaBusiness : IBusiness, IResultBag<Result>
    {
        Despesa Obter(int id);
        IList<Despesa> Listar();
        /// <summary>
        /// filtro and codigoFiltro are passed as a pair; none of the repository queries takes
        /// either of them.
        /// </summary>
        IList<Despesa> Pesquisar(EnumTipoDespesa tipoDespesa, int entidade, DateTime inicial, DateTime final, int codigoFornecedor, EnumTipoFicha tipo, EnumFiltroDespesa filtro, int codigoFiltro);
    }
}
