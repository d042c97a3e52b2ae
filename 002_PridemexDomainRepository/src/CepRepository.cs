/*
 * Stores postal-code (Cep) records and lists them by state or municipality, either in full or
 * paginated. Salvar adds a Cep only when none exists for the number after RemoveAcents. It finds
 * or creates the neighborhood (Bairro) within the municipality and a street type (LogradouroTipo)
 * named "RUA". It saves both through the injected repositories before saving the Cep itself, so
 * the Cep can carry their ids.
 */
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Repository
{
    public class CepRepository : EntityRepository<Cep>, ICepRepository
    {
        /// <summary>
        /// Used only by Salvar to persist a newly created street type and get back its Id.
        /// </summary>
        readonly ILogradouroTipoRepository _repLogTipo;
        /// <summary>
        /// Used only by Salvar to persist a newly created Bairro and get back its Id.
        /// </summary>
        readonly IBairroRepository _repBairro;

        public CepRepository(IBairroRepository repBairro, ILogradouroTipoRepository repLogTipo)
        {
            _repBairro = repBairro;
            _repLogTipo = repLogTipo;
        }

        /// <summary>
        /// Passes an empty neighborhood name, so the Cep is tied to the municipality's Bairro named
        /// "", which is created if missing.
        /// </summary>
        public void Salvar(string numero, string logradouro, int idMunicipio)
        {
            Salvar(numero, logradouro, idMunicipio, "");
        }

        public void Salvar(string numero, string logradouro, int idMunicipio, string bairro)
        {
            // When the number already exists, nothing is changed: the given logradouro and bairro
            // are ignored.
            var ex = ObterPorNumero(numero);

            if (ex.IsNull())
            {
                ex = new Cep();
                ex.Numero = numero;
                ex.Logradouro = logradouro;

                // The case-insensitive compare means "centro" matches an existing "Centro", but
                // only in the same municipality.
                var bai = Set<Bairro>().Query(x => x.IdMunicipio == idMunicipio && string.Compare(x.Nome, bairro, true) == 0).FirstOrDefault();
            
                if (bai.IsNull())
                {
                    bai = new Bairro();
                    bai.Nome = bairro;
                    bai.IdMunicipio = idMunicipio;
                    bai.Id = _repBairro.Salvar(bai);
                }
                ex.IdBairro = bai.IsNotNull() ? bai.Id.ToNullable():null;

                // Every new Cep gets the "RUA" type, whatever the logradouro text says.
                var tipo = Set<LogradouroTipo>().Query(x => string.Compare(x.Nome, "RUA", true) == 0).FirstOrDefault();
                if (tipo.IsNull())
                {
                    tipo = new LogradouroTipo();
                    tipo.Nome = "RUA";
                    tipo.Id = _repLogTipo.Salvar(tipo);
                }

                ex.IdTipo = tipo.IsNotNull() ? tipo.Id.ToNullable():null;

                // Saved last, after IdBairro and IdTipo have been filled from the lookups or
                // inserts above.
                Salvar(ex);
            }
        }
        
        /// <summary>
        /// Identifies a Cep by its number after RemoveAcents, the same key ObterPorNumero uses.
        /// </summary>
        public override IQueryable<Cep> WhereByIndex(Cep e)
        {
            var cep = e.Numero.RemoveAcents();

            return this.Query(x => x.Numero == cep);
        }

        public Cep ObterPorNumero(string numero)
        {
            var cep = numero.RemoveAcents();

            return this.Query(x => x.Numero == cep).FirstOrDefault();
        }

        public IList<Cep> ListarPorEstado(EnumTipoEstado estado)
        {
            // Filters through Bairro.Municipio, so only Ceps linked to a Bairro in that state are
            // returned.
            return Query(x => x.Bairro.Municipio.Estado == estado).QueryToList();
        }

        public IList<Cep> ListarPorMunicipio(int idMunicipio)
        {
            return Query(x => x.Bairro.IdMunicipio == idMunicipio).QueryToList();
        }

        /// <summary>
        /// Applies the paging settings carried by obj to the same state filter as ListarPorEstado.
        /// </summary>
        public IObjectDataList<Cep> ListarPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado)
        {
            return Query(x => x.Bairro.Municipio.Estado == estado).ToObjectDataList(obj);
        }

        public IObjectDataList<Cep> ListarPorMunicipioPaginado(IObjectDataList obj, int idMunicipio)
        {
            return Query(x => x.Bairro.IdMunicipio == idMunicipio).ToObjectDataList(obj);
        }

        /// <summary>
        /// Compares the number exactly as given, without the RemoveAcents step used by
        /// ObterPorNumero.
        /// </summary>
        public bool HasNumero(string numero)
        {
            return Query(x => x.Numero == numero).Any();
        }
    }
}
