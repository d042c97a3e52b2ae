using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Bairro"/>.
    /// </summary>
    public interface IBairroRepository : IRepository<Bairro>
    {
        Bairro ObterPorCodigo(int codigo);

        /// <summary>
        /// Indica se o município já tem um bairro com o nome (sem diferenciar maiúsculas).
        /// </summary>
        bool HasBairro(string nome, int idMunicipio);

        IList<Bairro> ListarPorMunicipio(int idMunicipio);

        IObjectDataList<Bairro> ListarPorMunicipioPaginado(IObjectDataList obj, int idMunicipio);
    }
}
