/*
 * Stores and queries PTArquivo records through the generic EntityRepository, filtering by screen,
 * parent, content flags or search text. Several readers project only selected columns inside the
 * query and then rebuild PTArquivo objects in memory. As a result, members left out of the
 * projection, such as Dados, come back unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Foundation.Core.Data;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.PortalTransparencia.Core;
using System.Linq.Expressions;
using Pridemex.Foundation.Core;

namespace Pridemex.PortalTransparencia.Repository
{
    public class PTArquivoRepository : EntityRepository<PTArquivo>, IPTArquivoRepository
    {
        /// <summary>
        /// The id returned by the base save is written back onto the entity, so the caller's
        /// instance and the return value agree.
        /// </summary>
        public override int Salvar(PTArquivo e)
        {
            e.Id = base.Salvar(e);
            return e.Id;
        }

        public void Salvar(IList<PTArquivo> list)
        {
            this.SalvarHierarchical(list);
        }

        public IList<PTArquivo> ListarPorNome(string NomArquivo)
        {
            // A substring hit in any of Nome, Texto or Resumo counts, but only for records whose
            // IsDados is true.
            return Query(x => (x.Nome.Contains(NomArquivo) || x.Texto.Contains(NomArquivo) || x.Resumo.Contains(NomArquivo)) && x.IsDados == true, false).ToList();
        }

        public IList<PTArquivo> ListarPorTela(int idTela)
        {
            return Query(x => x.IdTela == idTela, false).QueryToList();
        }

        public IList<PTArquivo> ListarEstruturaPorTela(int idTela)
        {
            // Returns only structure entries of the screen, meaning those whose IsDados is false.
            return Query(x => x.IdTela == idTela && !x.IsDados, false).ToList();
        }

        public IList<PTArquivo> ListarArquivosSemDados()
        {
            // Returns data records whose Dados is still null. ListarArquivosSemTexto does the same
            // for Texto.
            return Query(x => x.IsDados && x.Dados == null, false).ToList();
        }

        public IList<PTArquivo> ListarArquivosSemTexto()
        {
            return Query(x => x.IsDados && x.Texto == null, false).ToList();
        }

        public IList<PTArquivo> ListarSimples(int idTela)
        {
            // Fetches only Id, Nome, Texto and Resumo. Every other member of the returned objects
            // keeps its default.
            var query = Query(x => x.IdTela == idTela, false).Select(x => new
            {
                Id = x.Id,
                Nome = x.Nome,
                Texto = x.Texto,
                Resumo = x.Resumo
            });

            return query.ToList().Select(x => new PTArquivo
            {
                Id = x.Id,
                Nome = x.Nome,
                Texto = x.Texto,
                Resumo = x.Resumo
            }).ToList();
        }

        public IList<PTArquivo> ObterPorIdPai(int idPai)
        {
            return Query(x => x.IdPai == idPai, false).ToList();
        }

        /// <summary>
        /// Overrides the base list conversion so that Texto and Dados are not fetched. The
        /// resulting objects have only the eight listed members filled.
        /// </summary>
        public override IList<PTArquivo> QueryToList(IQueryable<PTArquivo> query)
        {
            var anonymous = query.Select(x => new
            {
                Id = x.Id,
                IdTela = x.IdTela,
                IdPai = x.IdPai,
                Nome = x.Nome,
                Resumo = x.Resumo,
                IsDados = x.IsDados,
                Ordem = x.Ordem,
                IsExibir = x.IsExibir
            });

            return anonymous.ToList().Select(x => new PTArquivo
            {
                Id = x.Id,
                IdTela = x.IdTela,
                IdPai = x.IdPai,
                Nome = x.Nome,
                Resumo = x.Resumo,
                IsDados = x.IsDados,
                Ordem = x.Ordem,
                IsExibir = x.IsExibir
            }).ToList();
        }
    }
}
