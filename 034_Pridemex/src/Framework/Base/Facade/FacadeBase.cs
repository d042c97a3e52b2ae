/*
 * Lazily creates the business object that derived facades call through, from the Type the subclass
 * supplies in BusinessType.
 */
using System;
using Pridemex.Framework.Base.Atributos;
using Pridemex.Framework.Util;
using Pridemex.Framework.Base.Business;
using PostSharp.Serialization;
using System.Transactions;
using System.Data.SqlClient;
using PostSharp.Aspects;
using Pridemex.Framework.Base.Data.GeradorSequencia;

namespace Pridemex.Framework.Base.Facade
{
    public abstract class FacadeBase
    {
        protected BusinessBase businessBase;
        protected abstract Type BusinessType { get; }

        protected virtual BusinessBase BusinessBase
        {
            // The first read creates the instance and later reads reuse it. BusinessType needs a
            // public parameterless constructor and must derive from BusinessBase, or the cast
            // throws.
            get { return businessBase ?? (businessBase = (BusinessBase)Activator.CreateInstance(BusinessType)); }
            set { businessBase = value; }
        }
    }
}
