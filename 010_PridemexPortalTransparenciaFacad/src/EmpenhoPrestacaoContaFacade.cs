/*
 * Passes a year (Exercicio) and number (Empenho) straight to the injected business object and
 * returns the list it produces; the only thing added is the [AutoResult] attribute.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.PortalTransparencia.Facade
{
    public class EmpenhoPrestacaoContaFacade : BaseFacade, IEmpenhoPrestacaoContaFacade
    {
        #region Atributos

        /// <summary>
        /// Set once in the constructor and never reassigned.
        /// </summary>
        private readonly IEmpenhoPrestacaoContaBusiness _busEmpenhoPrestacaoConta;

        #endregion

        public EmpenhoPrestacaoContaFacade(IEmpenhoPrestacaoContaBusiness busEmpenhoPrestacaoConta)
        {
            _busEmpenhoPrestacaoConta = busEmpenhoPrestacaoConta;
        }

        [AutoResult]
        public IList<EmpenhoPrestacaoConta> ListarAdiantamentoDocto(int Exercicio, int Empenho)
        {
            // Arguments go through in the same order; zero or negative values are not checked
            // here.
            return _busEmpenhoPrestacaoConta.ListarAdiantamentoDocto(Exercicio, Empenho);
        }
    }

}
