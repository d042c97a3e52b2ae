using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="CabecalhoRelatorio"/>: um cabeçalho por sistema.
    /// </summary>
    public interface ICabecalhoRelatorioRepository : IRepository<CabecalhoRelatorio>
    {
        /// <summary>
        /// Obtém o cabeçalho do sistema; sem registro, devolve um novo (Id 0) ainda não salvo.
        /// </summary>
        CabecalhoRelatorio Obter(EnumSistema sistema);
    }
}
