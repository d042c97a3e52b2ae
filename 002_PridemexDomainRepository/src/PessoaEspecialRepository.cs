/*
 * Looks up PessoaEspecial rows by identifier and lists them through a projection of five columns.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using System.Collections.Generic;
using System.Linq;

namespace Pridemex.Domain.Repository
{
   public class PessoaEspecialRepository : EntityRepository<PessoaEspecial>, IPessoaEspecialRepository
    {
       public PessoaEspecial ObterPorIdentificador(string identificador)
       {
           // Non-digit characters are stripped first, so an input of 123.456.789-00 matches a row
           // stored as 12345678900.
           var cpf = identificador.ExtractDigits();
           return Query(x => x.Identificador == cpf).FirstOrDefault();
       }

       /// <summary>
       /// Returns the rows sharing the identifier other than the one with the given id. The
       /// identifier is compared as given, without extracting digits.
       /// </summary>
       public IList<PessoaEspecial> ListarPorIdentificador(int id, string identificador)
       {
           return Query(x => x.Id != id && x.Identificador == identificador).ToList();
       }

       public override IList<PessoaEspecial> QueryToList(IQueryable<PessoaEspecial> query)
        {
            // Only these five columns are loaded, so other properties of the returned items stay
            // at their defaults.
            return query.Select(x => new { x.Id, x.Identificador, x.Nome, x.DataNascimento, x.IsExcluido }).ToList()
                       .Select(x => new PessoaEspecial { Id = x.Id, Identificador = x.Identificador, Nome = x.Nome, DataNascimento = x.DataNascimento, IsExcluido = x.IsExcluido }).ToList();
        }
    }
}
