using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="DataEspecial"/>. Os filtros por data usam a hora de início.
    /// </summary>
    public interface IDataEspecialRepository : IRepository<DataEspecial>
    {
        /// <summary>
        /// Salva cada data da coleção conforme a sua ação (incluir, alterar ou excluir).
        /// </summary>
        void Salvar(IList<DataEspecial> datas);

        IList<DataEspecial> ListarPorAno(int ano);

        /// <summary>
        /// Lista as datas do mês em todos os anos.
        /// </summary>
        IList<DataEspecial> ListarPorMes(int mes);

        IList<DataEspecial> ListarPorData(DateTime data);

        IObjectDataList<DataEspecial> ListarPorDataPaginado(IObjectDataList obj, DateTime data);
    }
}
