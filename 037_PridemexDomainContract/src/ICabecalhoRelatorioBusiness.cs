using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="CabecalhoRelatorio"/>.
    /// </summary>
    public interface ICabecalhoRelatorioBusiness : IBusiness, IResultBag<Result>
    {
        void Salvar(CabecalhoRelatorio e);

        CabecalhoRelatorio Obter(EnumSistema sistema);
    }
}
