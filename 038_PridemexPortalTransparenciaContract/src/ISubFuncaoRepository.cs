/*
 * Declares the repository contract for SubFuncao, adding a listing filtered by an exercicio number
 * to the inherited IRepository members.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="SubFuncao" />.
    /// </summary>
    public interface ISubFuncaoRepository : IRepository<SubFuncao>
    {
        IList<SubFuncao> Listar(int exercicio);
    }
}
