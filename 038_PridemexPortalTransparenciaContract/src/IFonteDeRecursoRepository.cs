/*
 * Extends the generic funding-source repository with a listing restricted to one fiscal year.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Repositório da entidade <see cref="FonteDeRecurso" />.
    /// </summary>
    public interface IFonteDeRecursoRepository : IRepository<FonteDeRecurso>
    {
        IList<FonteDeRecurso> Listar(int exercicio);
    }
}
