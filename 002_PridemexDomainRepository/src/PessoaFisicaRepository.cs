/*
 * Saves a PessoaFisica together with its optional PessoaFisicaDado, and looks people up by CPF.
 * Salvar writes the person first and copies the returned id onto the entity. It then saves the
 * attached data through the injected repository, using that id as IdPessoa.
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
   public class PessoaFisicaRepository : EntityRepository<PessoaFisica>, IPessoaFisicaRepository
   {
       private readonly IPessoaFisicaDadoRepository _repPessoaFisicaDado;

       public PessoaFisicaRepository(IPessoaFisicaDadoRepository repPessoaFisicaDado) 
       {
           _repPessoaFisicaDado = repPessoaFisicaDado;
       }

       public override int Salvar(PessoaFisica e)
       {
           var id = base.Salvar(e);
           // Setting e.Id before SalvarPessoaDado lets the child record carry the parent id.
           // Without it, the child would get whatever Id the entity held before saving.
           e.Id = id;
           SalvarPessoaDado(e);
           return id;
       }

        private void SalvarPessoaDado(PessoaFisica e){
            // When no PessoaFisicaDado is attached, nothing beyond the person is saved.
            if (e.PessoaFisicaDado.IsNotNull()) {
                e.PessoaFisicaDado.IdPessoa = e.Id;
                _repPessoaFisicaDado.Salvar(e.PessoaFisicaDado);
            }
        }

       public PessoaFisica ObterPorCpf(string cpf)
       {
           // Non-digits are removed, so a formatted CPF matches a digits-only Identificador.
           var cpfNumerico = cpf.ExtractDigits();
           return Query(x => x.Identificador == cpfNumerico).FirstOrDefault();
       }

       public IList<PessoaFisica> ListarPorCpf(int id, string cpf)
       {
           // Unlike ObterPorCpf, the cpf here is compared as given, and the row with the given id
           // is excluded.
           return Query(x => x.Id != id && x.Identificador == cpf).ToList();
       }

       public override IList<PessoaFisica> QueryToList(IQueryable<PessoaFisica> query)
       {
           return query.Select(x => new { x.Id, x.Identificador, x.Nome, x.DataNascimento, x.IsExcluido }).ToList()
                      .Select(x => new PessoaFisica { Id = x.Id, Identificador = x.Identificador, Nome = x.Nome, DataNascimento = x.DataNascimento, IsExcluido = x.IsExcluido }).ToList();
       }

    }
}
