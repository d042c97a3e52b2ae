/*
 * Extends the generic contract repository with the search, attachment reads and a list of fiscal
 * years.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Contrato" />.
    /// </summary>
    public interface IContratoRepository : IRepository<Contrato>
    {
        IList<Contrato> Pesquisar(DateTime inicial, DateTime final, int tipoContrato, int codigoFornecedor);
        /// <summary>
        /// Attachments are read one at a time by id here, or listed by fiscal year and contract
        /// number in the next method.
        /// </summary>
        Anexo ObterAnexo(int id);
        IList<Anexo> ListarAnexos(int exercicio, int numero);
        /// <summary>
        /// Returns the years as plain ints.
        /// </summary>
        IList<int> ListarExercicios();
    }
}
