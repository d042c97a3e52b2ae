/*
 * Extends the generic agreement repository with two queries that take the same three integers.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="Convenio" />.
    /// </summary>
    public interface IConvenioRepository : IRepository<Convenio>
    {
        /// <summary>
        /// This Listar overload names its second filter tipoContrato, while Pesquisar names it
        /// Conveniotipo; both are plain ints.
        /// </summary>
        IList<Convenio> Listar(int exer, int tipoContrato, int codigoFornecedor);
        IList<Convenio> Pesquisar(int exer, int Conveniotipo, int codigoFornecedor);
    }
}
