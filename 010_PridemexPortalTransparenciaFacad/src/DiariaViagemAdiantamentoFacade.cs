/*
 * Passes a date range, a type, a supplier code and an optional status, unchanged, to the injected
 * business object and returns its list, adding only the [AutoResult] attribute on the method.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Transactions;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Facade
{
    public class DiariaViagemAdiantamentoFacade : BaseFacade, IDiariaViagemAdiantamentoFacade
    {
        #region Atributos

        /// <summary>
        /// The only state: set once in the constructor, and every call delegates to it.
        /// </summary>
        private readonly IDiariaViagemAdiantamentoBusiness _bus;

        #endregion

        public DiariaViagemAdiantamentoFacade(IDiariaViagemAdiantamentoBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult]
        public IList<DiariaViagemAdiantamento> Listar(DateTime inicial, DateTime final, EnumDiariaViagemAdiantamento tipo, int codigoFornecedor, EnumStatusAdiantamento? statusAdiantamento)
        {
            // A null statusAdiantamento is passed on as is, so the business layer decides how it
            // filters.
            return _bus.Listar(inicial, final, tipo, codigoFornecedor, statusAdiantamento);
        }
    }   
}
