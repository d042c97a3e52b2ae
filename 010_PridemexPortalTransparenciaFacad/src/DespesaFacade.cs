/*
 * Exposes expense search as a facade: the one method passes all eight filter arguments unchanged
 * to the injected expense business object and returns its list, adding no logic of its own.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Facade
{
    public class DespesaFacade : BaseFacade, IDespesaFacade
    {
        private readonly IDespesaBusiness _busDespesa;

        public DespesaFacade(IDespesaBusiness busDespesa)
        {
            _busDespesa = busDespesa;
        }

        [AutoResult]
        public IList<Despesa> Pesquisar(EnumTipoDespesa tipoDespesa, int entidade, DateTime inicial, DateTime final, int codigoFornecedor, EnumTipoFicha tipo, EnumFiltroDespesa filtro, int codigoFiltro)
        {
            // The argument order here must match the business method's parameter order.
            return _busDespesa.Pesquisar(tipoDespesa, entidade, inicial, final, codigoFornecedor, tipo, filtro, codigoFiltro);
        }
    }
}
