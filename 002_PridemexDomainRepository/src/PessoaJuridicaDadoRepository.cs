/*
 * Repository for PessoaJuridicaDado that adds nothing to the inherited EntityRepository behaviour.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
   public class PessoaJuridicaDadoRepository : EntityRepository<PessoaJuridicaDado>, IPessoaJuridicaDadoRepository
    {
    }
}
