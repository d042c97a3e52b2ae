/*
 * Repositories for legal persons, documents and document attribute values, chained so that saving
 * a parent also saves its children. PessoaJuridicaRepository saves the person and then its
 * optional data record under the new id. DocumentoRepository reuses an existing document of the
 * same person and type, then saves each value under it. DocumentoAtributoValorRepository resolves
 * or creates the attribute and reuses an existing value row for the same document and attribute.
 * Each QueryToList override selects a fixed column set and materializes the rows before building
 * entities.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Repository
{
    public class PessoaJuridicaRepository : EntityRepository<PessoaJuridica>, IPessoaJuridicaRepository
    {
        private readonly IPessoaJuridicaDadoRepository _repPessoaJuridicaDado;

	    public PessoaJuridicaRepository(IPessoaJuridicaDadoRepository repPessoaJuridicaDado) 
	    {
		    _repPessoaJuridicaDado = repPessoaJuridicaDado;
	    }

        /// <summary>
        /// The id returned by the base save is written back to e before the dependent data is
        /// saved, because that data takes its IdPessoa from e.Id.
        /// </summary>
        public override int Salvar(PessoaJuridica e)
        {
            var id = base.Salvar(e);
            e.Id = id;
            SalvarPessoaDado(e);
            return id;
        }

        private void SalvarPessoaDado(PessoaJuridica e)
        {
            if (e.PessoaJuridicaDado.IsNotNull())
            {
                e.PessoaJuridicaDado.IdPessoa = e.Id;
                _repPessoaJuridicaDado.Salvar(e.PessoaJuridicaDado);
            }
        }

        public PessoaJuridica ObterPorCnpj(string cnpj)
        {
            // Identificador is compared with the ExtractDigits form of the input rather than with
            // the raw string.
            var ident = cnpj.ExtractDigits();
            return Query(x => x.Identificador == ident).FirstOrDefault();
        }

        public IList<PessoaJuridica> ListarPorCnpj(int id, string cnpj)
        {
            // Returns other records (Id different from id) whose Identificador equals cnpj exactly
            // as given; unlike ObterPorCnpj, no digit extraction is applied here.
            return Query(x => x.Id != id && x.Identificador == cnpj).ToList();
        }

        public override IList<PessoaJuridica> QueryToList(IQueryable<PessoaJuridica> query)
        {
            var by = from x in query
                     select new { x.Id, x.Identificador, x.Nome, x.DataNascimento, x.IsExcluido };

            var join = by.ToList()
                   .Select(x => new PessoaJuridica
                   {
                       Id = x.Id,
                       Identificador = x.Identificador,
                       Nome = x.Nome,
                       DataNascimento = x.DataNascimento,
                       IsExcluido = x.IsExcluido,
                   });

            var list = join.ToList();

            return list;
        }
    }

    public class DocumentoRepository : EntityRepository<Documento>, IDocumentoRepository
    {
        private readonly IDocumentoAtributoValorRepository _repAtributoValor;

        public DocumentoRepository(IDocumentoAtributoValorRepository repAtributoValor)
        {
            _repAtributoValor = repAtributoValor;
        }

        /// <summary>
        /// Acts as an upsert per person and document type: if such a document exists, its Id
        /// replaces e.Id so the base save targets that row. Each value in e.Valores is then saved
        /// with the resulting document id.
        /// </summary>
        public override int Salvar(Documento e)
        {
            var datCadastro = ObterPorTipo(e.IdPessoa, e.Tipo);
            e.Id = (datCadastro.IsNotNull()) ? datCadastro.Id : e.Id;

            var idDoc = base.Salvar(e);

            foreach (var doc in e.Valores) 
            {
                doc.IdDocumento = idDoc;
                _repAtributoValor.Salvar(doc); 
            }

            return idDoc;
        }

        public Documento ObterPorTipo(int idPessoa, EnumTipoDocumento tipo)
        {
            return Query(x => x.IdPessoa == idPessoa && x.Tipo == tipo).ToList().FirstOrDefault();
        }

        public override IList<Documento> QueryToList(IQueryable<Documento> query)
        {
            var by = from x in query
                     select new { x.Id, x.IdPessoa, x.Tipo, x.IsExcluido };

            // Each document's Valores are loaded by a separate filtered query on this set while
            // the outer list is enumerated, so N documents lead to N further queries.
            var dbValor = Set<DocumentoAtributoValor>().Query();

            var join = by.ToList()
                   .Select(x => new Documento
                   {
                       Id = x.Id,
                       IdPessoa = x.IdPessoa,
                       Tipo = x.Tipo,
                       IsExcluido = x.IsExcluido,

                       Valores = dbValor.Where(y => y.IdDocumento == x.Id).QueryToList(),
                   });

            var list = join.ToList();

            return list;
        }
    }

    public class DocumentoAtributoValorRepository : EntityRepository<DocumentoAtributoValor>, IDocumentoAtributoValorRepository
    {
        private readonly IDocumentoAtributoRepository _repAtributo;

        public DocumentoAtributoValorRepository(IDocumentoAtributoRepository repAtributo)
        {
            _repAtributo = repAtributo;
        }

        /// <summary>
        /// When IdAtributo is 0, the attribute is looked up by document type and name and created
        /// through the attribute repository if none is found. Any existing value for the same
        /// document and attribute then lends its Id, so repeated saves update one row.
        /// </summary>
        public override int Salvar(DocumentoAtributoValor e)
        {
            //Cuidar relaçao de informação entre atributos

            if (e.IdAtributo == 0)
            {
                var idAtr = e.IdAtributo;

                var atr = _repAtributo.ObterPorTipo(e.Atributo.TipoDocumento, e.Atributo.Nome);

                if (atr.IsNull())
                {
                    idAtr = _repAtributo.Salvar(e.Atributo);
                }
                else
                {
                    idAtr = atr.Id;
                }

                e.IdAtributo = idAtr;
            }

            var datCadastro = ObterPorTipo(e.IdDocumento, e.IdAtributo);
            e.Id = (datCadastro.IsNotNull()) ? datCadastro.Id : e.Id;
                
            return base.Salvar(e);
        }

        public DocumentoAtributoValor ObterPorTipo(int idDocumento, int idAtributo)
        {
            return Query(x => x.IdDocumento == idDocumento && x.IdAtributo == idAtributo).FirstOrDefault();
        }

        public override IList<DocumentoAtributoValor> QueryToList(IQueryable<DocumentoAtributoValor> query)
        {
            var by = from x in query
                     select new { x.Id, x.IdAtributo, x.IdDocumento, x.Valor };

            var join = by.ToList()
                   .Select(x => new DocumentoAtributoValor
                   {
                       Id = x.Id,
                       IdAtributo = x.IdAtributo,
                       IdDocumento = x.IdDocumento,
                       Valor = x.Valor
                   });

            var list = join.ToList();

            return list;
        }
    }
}
