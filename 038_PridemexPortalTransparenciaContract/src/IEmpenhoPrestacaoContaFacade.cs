using System.Collections.Generic;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Contract
{
    /// <summary>
    /// Facade para a entidade <see cref="EmpenhoPrestacaoConta" />.
    /// </summary>
    public interface IEmpenhoPrestacaoContaFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result>
    {
        /// <summary>
        /// Documentos da prestação de contas do adiantamento de um empenho (exercício e número).
        /// </summary>
        IList<EmpenhoPrestacaoConta> ListarAdiantamentoDocto(int Exercicio, int Empenho);
    }
}
