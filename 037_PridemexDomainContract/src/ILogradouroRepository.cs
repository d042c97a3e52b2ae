using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Logradouro"/>.
    /// </summary>
    public interface ILogradouroRepository : IRepository<Logradouro>
    {
        IList<Logradouro> ListarPorTipo(int idTipo);

        IObjectDataList<Logradouro> ListarPorTipoPaginado(IObjectDataList obj, int idTipo);

        /// <summary>
        /// Indica se já existe o logradouro com o nome (sem diferenciar maiúsculas), CEP e tipo.
        /// </summary>
        bool HasLogradouro(string nome, int idCep, int? idTipo);
    }
}
