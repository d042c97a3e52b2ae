/*
 * Declares saving a CabecalhoRelatorio and reading it back keyed by an EnumSistema value.
 */
using Pridemex.Domain.Entities;

namespace Pridemex.Domain.Facade {
    public interface ICabecalhoRelatorioFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        void Salvar(CabecalhoRelatorio e);
        CabecalhoRelatorio Obter(EnumSistema sistema);
    }
}
