using System;
using System.Collections.Generic;
using System.Linq;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Repository
{
    /// <summary>
    /// Repository for DataEspecial records. All date filters use HoraInicio only; HoraFim is never
    /// checked.
    /// </summary>
    public class DataEspecialRepository : EntityRepository<DataEspecial>, IDataEspecialRepository
    {
        #region Implementation of IDataEspecialRepository

        /// <summary>
        /// Efetua o salvamento de uma coleção de dados.
        /// </summary>
        /// <param name="datas">Datas a serem salvas.</param>
        public void Salvar(IList<DataEspecial> datas)
        {
            // Each item is saved separately, in list order, through SalvarAcao. An empty list
            // saves nothing, and a null list throws when the loop starts.
            foreach (DataEspecial x in datas)
                this.SalvarAcao(x);
        }

        /// <summary>
        /// Lista datas especiais cadastradas para um ano específico.
        /// </summary>
        /// <param name="ano">Ano informado.</param>
        /// <returns>Listagem de datas especiais para o ano informado.</returns>
        public IList<DataEspecial> ListarPorAno(int ano)
        {
            // Matches on the year of HoraInicio only. A record that starts in one year and ends in
            // the next appears only under its starting year.
            return Query((x) => x.HoraInicio.Year == ano, false).QueryToList();
        }

        /// <summary>
        /// Lista datas especiais cadastradas para um mês específico.
        /// </summary>
        /// <param name="mes">Mês informado.</param>
        /// <returns>Listagem de datas especiais para o mês informado.</returns>
        public IList<DataEspecial> ListarPorMes(int mes)
        {
            // The month is matched regardless of year, so passing 3 returns March entries from
            // every year stored.
            return Query((x) => x.HoraInicio.Month == mes, false).QueryToList();
        }

        /// <summary>
        /// Lista datas especiais a partir de um data específica.
        /// </summary>
        /// <param name="data">Data informada.</param>
        /// <returns>Listagem de datas especiais para a data informada.</returns>
        public IList<DataEspecial> ListarPorData(DateTime data)
        {
            // Year, month and day are compared separately so the time of day on either side is
            // ignored. A record starting late in the evening still matches a date given at
            // midnight.
            return Query((x) => (data.Year == x.HoraInicio.Year && data.Month == x.HoraInicio.Month && data.Day == x.HoraInicio.Day), false).QueryToList();
        }

        /// <summary>
        /// Lista datas especiais cadastradas para uma data específica informando parâmetros de paginação.
        /// </summary>
        /// <param name="obj">Objeto de dados de paginação.</param>
        /// <param name="data">Data informada.</param>
        /// <returns>Listagem de datas especiais para a data informada.</returns>
        public IObjectDataList<DataEspecial> ListarPorDataPaginado(IObjectDataList obj, DateTime data)
        {
            // Uses the same day-only filter as ListarPorData, with the paging parameters from obj
            // applied to the results.
            return Query((x) => (data.Year == x.HoraInicio.Year && data.Month == x.HoraInicio.Month && data.Day == x.HoraInicio.Day), false).ToObjectDataList(obj);
        }

        /// <summary>
        /// Executa uma consulta e efetua tradução para a lista de dados desejada.
        /// </summary>
        /// <param name="query">Consulta a ser executada.</param>
        /// <returns>Listagem de registros encontrados pesquisa.</returns>
        public override IList<DataEspecial> QueryToList(IQueryable<DataEspecial> query)
        {
            // Descricao, Nome, the start and end times and Tipo are the only columns read. Any
            // other DataEspecial property is left at its default value.
            var qry = from x in query
                      select new
                      {
                          x.Id,
                          x.Descricao,
                          x.Nome,
                          x.HoraInicio,
                          x.HoraFim,
                          x.Tipo,
                      };

            return qry.ToList()
                       .Select(x => new DataEspecial
                       {
                           Id = x.Id,
                           Descricao = x.Descricao,
                           Nome = x.Nome,
                           HoraInicio = x.HoraInicio,
                           HoraFim = x.HoraFim,
                           Tipo = x.Tipo,
                       }).ToList();
        }

        #endregion
    }
}
