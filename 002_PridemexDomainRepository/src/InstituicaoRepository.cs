/*
 * Saves an Instituicao and publishes it as the current customer. When dontUseSession is true it
 * becomes the ICustomer singleton. Otherwise the entity, id, name, address and logo go into
 * separate global values. Obter returns the first stored Instituicao, or the default when none
 * exists.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Core;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using System.Configuration;
using System.Linq;

namespace Pridemex.Domain.Repository
{
    public class InstituicaoRepository : EntityRepository<Instituicao>, IInstituicaoRepository
    {
        public override int Salvar(Instituicao e)
        {
            // The logo is derived from the entity before saving and only used for the CustomerLogo
            // value.
            var logo = DomainHelper.GetLogo(e);
            var id = base.Salvar(e);
            if (ConfigurationManager.AppSettings["dontUseSession"].AsBoolean())
                Singleton<ICustomer>.SetInstance(e);
            else
            {
                GlobalHelper.TrySetValue("Customer", e);
                GlobalHelper.TrySetValue("CustomerId", e.Id);
                GlobalHelper.TrySetValue("CustomerName", e.Nome);
                GlobalHelper.TrySetValue("CustomerAddress", e.Endereco);
                GlobalHelper.TrySetValue("CustomerLogo", logo);
            }
            return id;
        }
        
        public Instituicao Obter() {
            return Query().FirstOrDefault();
        }
    }
}
