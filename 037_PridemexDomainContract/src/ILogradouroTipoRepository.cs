/*
 * Adds to the generic LogradouroTipo repository one lookup by DNE code, passed as a string.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="LogradouroTipo"/>.
    /// </summary>
    public interface ILogradouroTipoRepository : IRepository<LogradouroTipo>
    {
        LogradouroTipo ObterTipoLogradouroPorCodDNE(string codigo);
    }
}
