using System;
using System.Data;

namespace Pridemex.Framework.Base.Business.Data
{
    public abstract partial class DaoCrudBase<T>
    {
        /// <summary>
        /// Every row of the entity's table, ordered by the given columns (table order without them).
        /// </summary>
        public virtual DataSet GetDataSet(params string[] campoOrder)
        {
            var qb = GetQueryBuilder(typeof(T));
            var strSQL = String.Format("SELECT * FROM {0}", qb.EntidadeName);
            if (campoOrder != null && campoOrder.Length > 0)
                strSQL += " ORDER BY " + String.Join(", ", campoOrder);

            return ExecuteDataSet(GetSqlStringCommand(strSQL));
        }
    }
}
