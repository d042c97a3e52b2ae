/*
 * Exposes PessoaFisicaDado persistence only through inherited EntityRepository members and adds
 * none of its own.
 */
using Pridemex.Foundation.Core;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
    public class PessoaFisicaDadoRepository : EntityRepository<PessoaFisicaDado>, IPessoaFisicaDadoRepository
    {
    }
}
