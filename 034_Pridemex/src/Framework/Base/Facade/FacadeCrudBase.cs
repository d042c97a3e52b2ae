/*
 * Generic facade whose DataSet queries pass straight to the business object, cast to
 * BusinessCrudBase<U>. BusinessType must name such a class, or the cast throws on first use.
 */
using System.Data;
using Pridemex.Framework.Base.Atributos;
using Pridemex.Framework.Util;
using Pridemex.Framework.Base.Business;
using Pridemex.Framework.Base.Interface;
using PostSharp.Aspects;

namespace Pridemex.Framework.Base.Facade
{
    public abstract class FacadeCrudBase<U> : FacadeBase, IFacaceCrud<U>
    {
        protected BusinessCrudBase<U> BusinessCrudBase
        { get { return (BusinessCrudBase<U>)this.BusinessBase; } }

        public virtual DataSet GetDataSet()
        {
            return this.BusinessCrudBase.GetDataSet();
        }

        public virtual DataSet GetDataSet(params string[] campoOrder)
        {
            return this.BusinessCrudBase.GetDataSet(campoOrder);
        }
    }
}
