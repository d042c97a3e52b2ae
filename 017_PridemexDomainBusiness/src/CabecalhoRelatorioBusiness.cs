/*
 * Business layer for the report header. Saving and fetching are forwarded to
 * ICabecalhoRelatorioRepository, and a single header is looked up by an EnumSistema value.
 */
#region Imports
using Pridemex.Domain.Entities;
using Pridemex.Domain.Contract;
using System.Transactions;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core;
#endregion

namespace Pridemex.Domain.Business
{
    public class CabecalhoRelatorioBusiness : BaseBusiness, ICabecalhoRelatorioBusiness
    {
        private readonly ICabecalhoRelatorioRepository _rep;

        public CabecalhoRelatorioBusiness(ICabecalhoRelatorioRepository rep)
        {
            _rep = rep;
        }

        #region ICabecalhoRelatorio Membros

        [TransactionScope]
        public void Salvar(CabecalhoRelatorio e)
        {
            // Unlike the Bairro and Logradouro saves, no validation runs here and no Id is copied
            // back onto the entity.
            _rep.Salvar(e);
        }

        public CabecalhoRelatorio Obter(EnumSistema sistema)
        {
            return _rep.Obter(sistema);
        }
        #endregion
    }
}
