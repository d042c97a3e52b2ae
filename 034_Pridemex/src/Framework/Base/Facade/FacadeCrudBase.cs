/*
 * Provides a generic CRUD facade whose methods each forward to the lazily created business object.
 * Obter and Listar wrap their results in Resultado<U> and ResultadoLista<U>, and the other methods
 * return the business result as it is.
 */
using System.Data;
using Pridemex.Framework.Base.Atributos;
using Pridemex.Framework.Util;
using Pridemex.Framework.Base.Business;
using PostSharp.Aspects;

namespace Pridemex.Framework.Base.Facade
{
    public abstract class FacadeCrudBase<U> : FacadeBase, IFacaceCrud<U> where U : new()
    {
        /// <summary>
        /// The cast runs on every access, so a BusinessType that is not a BusinessCrudBase&lt;U&gt;
        /// fails with InvalidCastException on the first CRUD call.
        /// </summary>
        protected BusinessCrudBase<U> BusinessCrudBase
        { get { return (BusinessCrudBase<U>)this.BusinessBase; } }

        public virtual Resultado<U> Obter(U item)
        {
            return new Resultado<U>(this.BusinessCrudBase.Obter(item));
        }

        public virtual ResultadoLista<U> Listar()
        {
            return new ResultadoLista<U>(this.BusinessCrudBase.Listar());
        }

        public virtual Resultado Salvar(U item)
        {
            return this.BusinessCrudBase.Salvar(item);
        }

        public virtual Resultado Excluir(U item)
        {
            return this.BusinessCrudBase.Excluir(item);
        }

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
