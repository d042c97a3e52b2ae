/*
 * Business-layer service for EmpenhoPrestacaoConta records. It forwards each query (fetch by id,
 * list all, list by exercise and commitment number) unchanged to the repository supplied at
 * construction, with no filtering or validation of its own.
 */
using System.Collections.Generic;

using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.Domain.Contract;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business.Business
{
    public class EmpenhoPrestacaoContaBusiness : BaseBusiness, IEmpenhoPrestacaoContaBusiness
    {
        #region Atributos
        private readonly IEmpenhoPrestacaoContaRepository _repEmpenhoPrestacaoConta;
        #endregion

        #region Construtor
        public EmpenhoPrestacaoContaBusiness(IEmpenhoPrestacaoContaRepository repEmpenhoPrestacaoConta)
        {
            _repEmpenhoPrestacaoConta = repEmpenhoPrestacaoConta;
        }
        #endregion

        #region Metodos Publicos

        public EmpenhoPrestacaoConta Obter(int id)
        {
            return _repEmpenhoPrestacaoConta.Obter(id);
        }

        public IList<EmpenhoPrestacaoConta> Listar()
        {
            return _repEmpenhoPrestacaoConta.Listar();
        }

        /// <summary>
        /// Exercicio and Empenho go straight to the repository, and whatever it returns, including
        /// an empty list, is returned as is.
        /// </summary>
        public IList<EmpenhoPrestacaoConta> ListarAdiantamentoDocto(int Exercicio, int Empenho)
        {
            return _repEmpenhoPrestacaoConta.ListarAdiantamentoDocto(Exercicio, Empenho);
        }
        #endregion
    }
}
