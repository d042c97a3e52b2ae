/*
 * Generic data access for an entity type T that builds SQL text from the QueryBuilder returned for
 * a type and runs it through the base class's command helpers. Most methods follow the same path:
 * get the builder for typeof(T), format SQL with its entity name, key and where fragments, bind
 * parameters named by GetParameterName in a matching order, then execute. Excluir marks rows
 * deleted by setting cd_Sr to '1'. The code generators and link checks keep only rows with cd_Sr =
 * 0, and the field lookups add the builder's active condition. Salvar chooses between Atualizar
 * and Inserir. Listar, ObterPorCampo and ListarPorCampo may run SQL text the caching aspect stores
 * per type instead of their default query.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Pridemex.Framework.Base.Atributos;
using Pridemex.Framework.Base.Atributos.Entidade;
using Pridemex.Framework.Base.Business.Data;
using Pridemex.Framework.Base.Data.QueryBuilder;
using Pridemex.Framework.Util;
using System.Data;
using System.Reflection;

namespace Pridemex.Framework.Base.Business.Data
{
    public abstract partial class DaoCrudBase<T> : DaoBase, ICrudDao<T> where T : new()
    {
        #region Public Methods

        /// <summary>
        /// Returns a join fragment that matches t2 on t1's primary key name, so t2 must have a
        /// column with the same name as t1's key. For t1 mapped to A with key id_A and t2 mapped to
        /// B, the result is "B ON (A.id_A = B.id_A)". The JOIN keyword is left to the caller.
        /// </summary>
        public string BuildJoin(Type t1, Type t2)
        {
            QueryBuilder qb1 = GetQueryBuilder(t1);
            QueryBuilder qb2 = GetQueryBuilder(t2);

            string strJoin = String.Format("{0} ON ({1}.{2} = {0}.{2})", qb2.EntidadeName, qb1.EntidadeName, qb1.ChavePrimaria);

            return strJoin;
        }

        public string PKWhere(Type t1)
        {
            QueryBuilder qb1 = GetQueryBuilder(t1);
            // Produces "Entity.Key = <param>" using the builder's parameter name for the key, so
            // the caller must bind a parameter with exactly that name.
            string strWhere = String.Format("{0}.{1} = {2}", qb1.EntidadeName, qb1.ChavePrimaria, qb1.GetParameterName(qb1.ChavePrimaria));

            return strWhere;
        }

        public virtual string BuildInsertQuery(QueryBuilder qb, string sufix = null)
        {
            StringBuilder query = new StringBuilder();
            // The same suffix goes to GetInsertParams and to GetLastIdCommand, so the placeholders
            // and the last-id command stay in step.
            query.AppendFormat("INSERT INTO {0} ({1}) VALUES ({2})", qb.EntidadeName, qb.GetCampos(true, false), qb.GetInsertParams(sufix));
            if (qb.AutoIncremento)
            {
                // For auto-increment entities the last-id command follows the INSERT in the same
                // text, which lets Inserir read the generated key with ExecuteScalar.
                query.Append(" ");
                // AutoIncremento is already true inside this block, so the last-id command is
                // always the part appended here.
                query.Append(qb.AutoIncremento ? qb.GetLastIdCommand(sufix) : String.Empty);
            }

            return query.ToString();
        }

        public System.Data.DataSet listToDataset(QueryBuilder qb, IEnumerable<T> List)
        {
            // Builds an in-memory table named after the entity, with one column per mapped
            // property and one row per item. Each item is also modified: it gets a new Guid key
            // when the key is a Guid, and its cd_Sr is set to '0'. The key and cd_Sr properties
            // are looked up by name before the loop and then written on every item.
            var dataTable = new DataTable(qb.EntidadeName);
            var pkProperty = qb.Campos.FirstOrDefault(x => x.Key.Name == qb.ChavePrimaria).Key;
            var syncProperty = qb.Campos.FirstOrDefault(x => x.Key.Name == "cd_Sr").Key;

            foreach (var prop in qb.Campos)
            {
                // DataColumn cannot hold a Nullable type, so an int? property becomes an int
                // column that allows DBNull.
                var column = new DataColumn(prop.Key.Name, Nullable.GetUnderlyingType(prop.Key.PropertyType) ?? prop.Key.PropertyType);
                dataTable.Columns.Add(column);
            }

            foreach (var referencias in List)
            {
                if (qb.IsGuid)
                {
                    var guid = Guid.NewGuid();
                    // The new key is written to the item before its values are copied, so the row
                    // and the object carry the same Guid.
                    pkProperty.SetValue(referencias, guid, null); // Novo GUID
                }

                // '0' is the value the cd_Sr = 0 filters elsewhere treat as active; Excluir sets
                // '1'.
                syncProperty.SetValue(referencias, '0', null);

                var row = dataTable.NewRow();
                // The row joins the table before it is filled; values set afterwards still belong
                // to that added row.
                dataTable.Rows.Add(row);

                // The column index depends on Campos enumerating in the same order as in the loop
                // that created the columns.
                int counter = 0;
                foreach (var propriedade in qb.Campos.Select(x => x.Key))
                {
                    // Null property values are stored as DBNull.Value, the DataRow form of a
                    // missing value.
                    row[counter] = propriedade.GetValue(referencias, null) ?? DBNull.Value;
                    counter++;
                }
            }

            var ds = new DataSet
            {
                Tables = { dataTable }
            };

            return ds;
        }

        [TransactionScope]
        [CacheAspect.Attributes.Cache.TriggerInvalidation(4)]
        public virtual void Inserir(QueryBuilder qb, T item)
        {
            // The insert text comes from BuildInsertQuery with no suffix, so parameter names here
            // are the plain GetParameterName(field) forms.
            var query = BuildInsertQuery(qb);

            using (DbCommand cmd = GetSqlStringCommand(query))
            {
                // Parameters are added in field order; the insert runs once every field is bound.
                PropertyInfo prop = null;
                foreach (var column in qb.Campos)
                {
                    // An auto-increment key gets no parameter because the database assigns it. The
                    // property is remembered instead so the generated value can be written back.
                    if (!(qb.AutoIncremento && column.Key.Name == qb.ChavePrimaria))
                        AddInParameter(cmd, qb.GetParameterName(column.Key.Name), qb.GetDbType(column.Key.Name), column.Key.GetValue(item, null) == null ? DBNull.Value : column.Key.GetValue(item, null));
                    else
                    {
                        prop = qb.Refletor.Propriedade(column.Key.Name);
                    }
                }
                // prop is non-null only when the entity is auto-increment and its key field was
                // found. The scalar returned by the last-id command is then converted to the key's
                // CLR type, for example a 64-bit id to an int property, and stored on the item.
                if (prop != null)
                    prop.SetValue(item, Convert.ChangeType(ExecuteScalar(cmd), prop.PropertyType), null);
                else
                    ExecuteNonQuery(cmd);
            }
        }

        [TransactionScope]
        private void InserirLote_(IEnumerable<T> lista)
        {
            var qb = GetQueryBuilder(typeof(T));
            var strQuery = String.Empty;
            var counter = 0;
            // msp caps how many items are counted into one command before it is executed and
            // counter starts again at 0.
            var msp = 500;

            DbCommand cmd = null;

            foreach (var item in lista)
            {
                if (counter == 0)
                {
                    StringBuilder sb = new StringBuilder();

                    foreach (var c in qb.Campos)
                    {
                        if (!(qb.AutoIncremento && c.Key.Name == qb.ChavePrimaria))
                            sb.Append("(?" + c.Key.Name + counter + "?)");
                    }

                    sb.Append(" ; SELECT LAST_INSERT_ID();");
                    strQuery = sb.ToString();
                    cmd = GetSqlStringCommand(strQuery);
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    bool needComma = false;

                    foreach (var c in qb.Campos)
                    {
                        AddInParameter(cmd, qb.GetParameterName(c.Key.Name + counter), qb.GetDbType(c.Key.Name), c.Key.GetValue(item, null) != null ? c.Key.GetValue(item, null) : DBNull.Value);

                        if (!(qb.AutoIncremento && c.Key.Name == qb.ChavePrimaria))
                        {
                            if (needComma) sb.Append(", ");
                            sb.Append("(?" + c.Key.Name + counter + "?)");
                        }

                        needComma = true;
                    }

                    if (counter % msp == 0)
                    {
                        sb.Append(" ; SELECT LAST_INSERT_ID();");
                        strQuery += ", " + sb.ToString();
                        cmd.CommandText = strQuery;
                    }

                    if (counter >= msp)
                    {
                        ExecuteNonQuery(cmd);
                        counter = 0;
                        continue;
                    }
                }

                foreach (var c in qb.Campos)
                {
                    if (qb.AutoIncremento && c.Key.Name == qb.ChavePrimaria)
                    {
                        c.Key.SetValue(item, Convert.ChangeType(ExecuteScalar(cmd), c.Key.PropertyType), null);
                    }
                }

                counter++;
            }

            // Items counted since the last execution are sent in one last ExecuteNonQuery.
            if (counter > 0)
            {
                ExecuteNonQuery(cmd);
            }
        }

        public void InserirLote(IEnumerable<T> lista)
        {
            // The public entry delegates to the private method that carries the TransactionScope
            // attribute.
            InserirLote_(lista);
        }

        public T Obter(T filtro)
        {
            var qb = GetQueryBuilder(typeof(T));
            // Finds the row by primary key only. The key value is read from filtro and there is no
            // cd_Sr or active filter, so a row marked deleted is still returned.
            var strQuery = String.Format("SELECT * FROM {0} WHERE {1}", qb.EntidadeName, qb.GetWhere());

            var query = GetSqlStringCommand(strQuery);

            AddInParameter(query, qb.GetParameterName(qb.ChavePrimaria), qb.GetDbType(), qb.GetChaveValue(filtro));

            var dr = ExecuteReader(query);
            T retorno = default(T);

            // Only the first row is read. When there is no row the result stays default(T), which
            // is null for a reference type.
            if (dr != null && dr.Read())
            {
                retorno = new T();
                qb.Popular(retorno, dr);
            }

            if (dr != null && !dr.IsClosed)
                dr.Close();

            return retorno;
        }

        [CacheAspect.Attributes.Cache.Cacheable(100)]
        public List<T> Listar()
        {
            // The caching aspect may store SQL text for typeof(T). The "as string" cast yields
            // null for anything that is not a string, and then the default query over the whole
            // table is used.
            var cachedKey = PostSharp.Aspects.Cache.PreviewInfo.Current.Items[typeof(T)];
            var lista = new List<T>();
            var strSQL = cachedKey as string;
            var qb = GetQueryBuilder(typeof(T));

            if (String.IsNullOrEmpty(strSQL))
            {
                strSQL = String.Format("SELECT * FROM {0}", qb.EntidadeName);
            }

            DbCommand query = GetSqlStringCommand(strSQL);
            var dr = ExecuteReader(query);

            // Every row becomes a new T filled by Popular. This default query applies no active or
            // cd_Sr filter.
            while (dr.Read())
            {
                var retorno = new T();
                qb.Popular(retorno, dr);

                lista.Add(retorno);
            }

            if (!dr.IsClosed) dr.Close();

            return lista;
        }

        public int GerarProximoCodigo(string campoSugerido, T item, params string[] colunasDep)
        {
            // Returns MAX(field)+1 over rows with cd_Sr = 0, optionally limited to rows whose
            // dependent columns equal the item's values. For codes 3, 7 and NULL the inner
            // COALESCE counts NULL as 0, so MAX is 7 and the result is 8. With no matching rows
            // MAX+1 is NULL and the outer COALESCE gives 1.
            var qb = GetQueryBuilder(typeof(T));
            StringBuilder where = new StringBuilder();

            if (colunasDep != null)
            {
                foreach (string coluna in colunasDep)
                {
                    PropertyInfo propDep = qb.Refletor.Propriedades.ToList().Find(x => x.Name == coluna);

                    if (propDep != null)
                    {
                        where.Append(" AND ");
                        where.Append(qb.GetWhere(propDep.Name));
                    }
                    else
                    {
                        // A dependent column that is not a property of T stops the call here,
                        // before any SQL is built or run.
                        throw new Exception(String.Format("Coluna {0} não existe na entidade {1}", coluna, qb.EntidadeName));
                    }
                }
            }

            // campoSugerido is written into the SQL as a column name, not bound as a value.
            var strCommand = String.Format(@"select
                            COALESCE(Max(coalesce({0}, 0)) + 1,1)
                            from {1}
                            where {1}.cd_Sr = 0 ", 
                            campoSugerido, 
                            qb.EntidadeName);

            strCommand += where.ToString();

            DbCommand command = GetSqlStringCommand(qb.PrepareCommandText(strCommand));

            if (colunasDep != null)
            {
                foreach (string coluna in colunasDep)
                {
                    // Each dependent property is found again here by name. The first loop already
                    // threw for any missing name, so every lookup succeeds. The parameter value is
                    // read from item.
                    PropertyInfo propDep = qb.Refletor.Propriedades.ToList().Find(x => x.Name == coluna);
                    AddInParameter(command, qb.GetParameterName(propDep.Name), qb.GetDbType(propDep.Name), propDep.GetValue(item, null));
                }
            }

            var result = ExecuteScalar(command);

            // A null scalar becomes 0. Because of the COALESCE, an empty match already comes back
            // as 1.
            if (result == null)
                return 0;

            return Convert.ToInt32(result);
        }

        public decimal GerarFaixaValorInicial(string campoSugerido, T item, params string[] colunasDep)
        {
            var qb = GetQueryBuilder(typeof(T));
            StringBuilder where = new StringBuilder();

            if (colunasDep != null)
            {
                foreach (string coluna in colunasDep)
                {
                    // Dependent columns are checked and turned into AND conditions the same way as
                    // in GerarProximoCodigo.
                    PropertyInfo propDep = qb.Refletor.Propriedades.ToList().Find(x => x.Name == coluna);

                    if (propDep != null)
                    {
                        where.Append(" AND ");
                        where.Append(qb.GetWhere(propDep.Name));
                    }
                    else
                    {
                        throw new Exception(String.Format("Coluna {0} não existe na entidade {1}", coluna, qb.EntidadeName));
                    }
                }
            }

            // Null fields count as 0.0001 and every value gets 0.0001 added, so existing 1.5 and
            // NULL give 1.5001. With no matching rows MAX is NULL, which arrives as DBNull.
            var strCommand = String.Format(@"select
                            Max(coalesce({0}, 0.0001) + 0.0001)
                            from {1}
                            where {1}.cd_Sr = 0 ", 
                            campoSugerido, 
                            qb.EntidadeName);

            strCommand += where.ToString();

            DbCommand command = GetSqlStringCommand(qb.PrepareCommandText(strCommand));

            if (colunasDep != null)
            {
                foreach (string coluna in colunasDep)
                {
                    PropertyInfo propDep = qb.Refletor.Propriedades.ToList().Find(x => x.Name == coluna);
                    AddInParameter(command, qb.GetParameterName(propDep.Name), qb.GetDbType(propDep.Name), propDep.GetValue(item, null));
                }
            }

            var result = ExecuteScalar(command);

            // No matching active rows gives 0 here, while GerarProximoCodigo starts at 1 in that
            // case.
            if (result == null || result == DBNull.Value)
                return 0;

            return Convert.ToDecimal(result);
        }

        public virtual DataSet GetDataSet()
        {
            return GetDataSet(null);
        }

        /// <summary>
        /// Retorna apenas o primeiro que satisfazer a condição.
        /// </summary>
        protected T ObterPorCampos(Dictionary<string, object> camposValores)
        {
            // Each key of camposValores becomes an ANDed condition and a bound parameter, in the
            // dictionary's enumeration order. The active condition ends the WHERE. For {cd_A: 1,
            // nm_B: "x"} the text is "SELECT * FROM E WHERE <cd_A cond> AND <nm_B cond> AND
            // <active cond>", and an empty dictionary still gives valid SQL that matches any
            // active row.
            var qb = GetQueryBuilder(typeof(T));

            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT * FROM {0} WHERE ", qb.EntidadeName);

            foreach (var campoValor in camposValores)
            {
                query.AppendFormat("{0} AND ", qb.GetWhere(campoValor.Key));
            }

            query.Append(qb.GetWhereAtivo());

            DbCommand command = GetSqlStringCommand(query);

            foreach (var campoValor in camposValores)
            {
                AddInParameter(command, qb.GetParameterName(campoValor.Key), qb.GetDbType(campoValor.Key), campoValor.Value);
            }

            // The active parameter is always bound as a string with the builder's Ativo value.
            AddInParameter(command, qb.GetParameterAtivo(), DbType.String, qb.Ativo);

            IDataReader reader = ExecuteReader(command);
            T item = default(T);

            if (reader != null && reader.Read())
            {
                item = new T();
                qb.Popular(item, reader);
            }

            if (reader != null && !reader.IsClosed)
                reader.Close();

            return item;
        }

        protected virtual bool VerificarAtualizacao(QueryBuilder qb, T item)
        {
            // For auto-increment entities the || short-circuits and no query is run. Otherwise
            // Obter checks that the row exists. In both cases the key must also have a value.
            // Derived classes can override this decision.
            return (qb.AutoIncremento || Obter(item) != null) && qb.ChaveHasValue(item);
        }

        public void Salvar(T item)
        {
            var qb = GetQueryBuilder(typeof(T));

            // Update when VerificarAtualizacao reports an existing record, otherwise insert. An
            // insert may fill in the item's key (see Inserir).
            if (VerificarAtualizacao(qb, item))
            {
                Atualizar(qb, item);
            }
            else
            {
                Inserir(qb, item);
            }
        }

        [TransactionScope]
        [CacheAspect.Attributes.Cache.TriggerInvalidation]
        public virtual void Atualizar(QueryBuilder qb, T item)
        {
            var strUpdate = new StringBuilder();
            // Every field is bound, including the key, so the SET list and the WHERE share
            // parameters named by GetParameterName. Null values are sent as DBNull.
            strUpdate.AppendFormat("UPDATE {0} SET {1} WHERE {2}", qb.EntidadeName, qb.GetSets(), qb.GetWhere());
            var query = GetSqlStringCommand(strUpdate.ToString());

            foreach (var column in qb.Campos)
            {
                AddInParameter(query, qb.GetParameterName(column.Key.Name), qb.GetDbType(column.Key.Name), column.Key.GetValue(item, null) == null ? DBNull.Value : column.Key.GetValue(item, null));
            }

            ExecuteNonQuery(query);
        }

        [CacheAspect.Attributes.Cache.TriggerInvalidation]
        public virtual void Excluir(T item)
        {
            var qb = GetQueryBuilder(typeof(T));
            StringBuilder strUpdate = new StringBuilder();
            // Deletion is logical: the row matching the key gets cd_Sr = '1' and dt_Sincronizacao
            // set to the current local time. It then drops out of every query that filters on
            // cd_Sr = 0.
            strUpdate.AppendFormat("UPDATE {0} SET " +
                                    "{1}.dt_Sincronizacao = ?dt_Sincronizacao?, " +
                                    "{1}.cd_Sr = ?cd_Sr? " +
                                    "WHERE {1}.{2} = ?{2}?", qb.EntidadeName, qb.PrepareCommandText("{0}"), qb.ChavePrimaria);
            var query = GetSqlStringCommand(strUpdate.ToString());
            AddInParameter(query, qb.GetParameterName(qb.ChavePrimaria), qb.GetDbType(), qb.GetChaveValue(item));
            AddInParameter(query, qb.GetParameterName("dt_Sincronizacao"), qb.GetDbType("dt_Sincronizacao"), DateTime.Now);
            AddInParameter(query, qb.GetParameterName("cd_Sr"), qb.GetDbType("cd_Sr"), '1');

            ExecuteNonQuery(query);
        }

        [CacheAspect.Attributes.Cache.TriggerInvalidation]
        public virtual void ExcluirFisico(T item)
        {
            var qb = GetQueryBuilder(typeof(T));

            var strUpdate = new StringBuilder();
            // Unlike Excluir, this removes the row with DELETE, matched on the primary key read
            // from item.
            strUpdate.AppendFormat("DELETE FROM {0} WHERE {1}", qb.EntidadeName, qb.GetWhere());
            var query = GetSqlStringCommand(strUpdate.ToString());
            AddInParameter(query, qb.GetParameterName(qb.ChavePrimaria), qb.GetDbType(), qb.GetChaveValue(item));

            ExecuteNonQuery(query);
        }

        [CacheAspect.Attributes.Cache.TriggerInvalidation]
        [CacheAspect.Attributes.Cache.Cacheable]
        public virtual DataSet ListarPorCampoDS(string campo, object valor)
        {
            var qb = GetQueryBuilder(typeof(T));
            // Returns the active rows whose campo equals valor as a DataSet. Two parameters are
            // bound: the field value and the active flag.
            var strSQL = string.Format("SELECT * FROM {0} WHERE {1} AND {2} ORDER BY ?{3}?", qb.EntidadeName, qb.GetWhere(campo), qb.GetWhereAtivo(), qb.ChavePrimaria);

            DbCommand query = GetSqlStringCommand(strSQL);
            AddInParameter(query, qb.GetParameterName(campo), qb.GetDbType(campo), valor);
            AddInParameter(query, qb.GetParameterAtivo(), DbType.String, qb.Ativo);

            return ExecuteDataSet(query);
        }

        /// <summary>
        /// Retorna apenas o primeiro que satisfazer a condição.
        /// </summary>
        [CacheAspect.Attributes.Cache.Cacheable]
        public virtual T ObterPorCampo(string campo, object valor)
        {
            // Cached SQL text for T replaces the default query when present. Both the campo
            // parameter and the active parameter are always bound, so stored text must use those
            // same names.
            var cachedKey = PostSharp.Aspects.Cache.PreviewInfo.Current.Items[typeof(T)];

            var qb = GetQueryBuilder(typeof(T));

            var strSQL = cachedKey as string;
            if (String.IsNullOrEmpty(strSQL))
            {
                strSQL = String.Format("select * from {0} where {1} and {2}",
                    qb.EntidadeName,
                    qb.GetWhere(campo),
                    qb.GetWhereAtivo());
            }

            DbCommand query = GetSqlStringCommand(strSQL);
            AddInParameter(query, qb.GetParameterName(campo), qb.GetDbType(campo), valor);
            AddInParameter(query, qb.GetParameterAtivo(), DbType.String, qb.Ativo);

            var item = default(T);
            // The reader sits in a using block, so it is disposed even if Popular throws. Only the
            // first matching row is returned, or default(T) when none matches.
            using (var dr = ExecuteReader(query))
            {
                if (dr.Read())
                {
                    item = new T();
                    qb.Popular(item, dr);
                }
            }

            return item;
        }

        /// <summary>
        /// Retorna apenas a lista que satisfazer a condição.
        /// </summary>
        [CacheAspect.Attributes.Cache.Cacheable]
        public virtual List<T> ListarPorCampo(string campo, object valor)
        {
            // Same cache lookup and parameter binding as ObterPorCampo, but every matching active
            // row is collected into the list.
            var cachedKey = PostSharp.Aspects.Cache.PreviewInfo.Current.Items[typeof(T)];
            var lista = new List<T>();

            var qb = GetQueryBuilder(typeof(T));
            var strSQL = cachedKey as string;
            if (String.IsNullOrEmpty(strSQL))
            {
                strSQL = String.Format("SELECT * " +
                                        "FROM {0} " +
                                        "WHERE {1} AND {2} " +
                                        "ORDER BY ?{3}?", qb.EntidadeName, qb.GetWhere(campo), qb.GetWhereAtivo(), qb.ChavePrimaria);
            }

            DbCommand query = GetSqlStringCommand(strSQL);
            AddInParameter(query, qb.GetParameterName(campo), qb.GetDbType(campo), valor);
            AddInParameter(query, qb.GetParameterAtivo(), DbType.String, qb.Ativo);

            IDataReader dr = ExecuteReader(query);

            while (dr.Read())
            {
                var item = new T();
                qb.Popular(item, dr);

                lista.Add(item);
            }

            if (!dr.IsClosed) dr.Close();

            return lista;
        }
        #endregion Public Methods

        #region Helpers

        protected DaoCrudBase()
        {
        }

        #endregion Helpers

        /// <summary>
        /// Returns true when no other active row shares all the given field values. The key
        /// condition keeps the item from matching itself during an update.
        /// </summary>
        public bool ValidarDuplicidade(T item, params string[] campos)
        {
            var qb = GetQueryBuilder(typeof(T));
            string strCampos = "";
            string strWhereCampos = "";
            bool validacao = true;

            foreach (string campo in campos)
            {
                // For campos {"nm_A", "cd_B"} this builds "nm_A ,cd_B ,". The Substring below
                // drops only the final comma, giving "nm_A ,cd_B ", which serves as both the
                // SELECT list and the GROUP BY list. An empty campos makes that Substring length
                // -1, which throws ArgumentOutOfRangeException.
                strCampos = strCampos + campo + " ,";
                strWhereCampos = strWhereCampos + qb.GetWhere(campo) + " AND ";
            }

            strWhereCampos = strWhereCampos + qb.ChavePrimaria + " <> " + qb.GetParameterName(qb.ChavePrimaria);

            strCampos = strCampos.Substring(0, strCampos.Length - 1);

            // Any group returned means at least one other active row holds the same combination of
            // values.
            var strSql = string.Format("SELECT {0}, COUNT(1) FROM {1} WHERE {2} AND {3} GROUP BY {0}", strCampos, qb.EntidadeName, strWhereCampos, qb.GetWhereAtivo());
            var query = GetSqlStringCommand(strSql);

            foreach (string campo in campos)
            {
                AddInParameter(query, qb.GetParameterName(campo), qb.GetDbType(campo), qb.GetCommandValue(campo, item));
            }

            // The key parameter is bound as DbType.String whatever the key's type is, with its
            // value taken from GetCommandValue.
            AddInParameter(query, qb.GetParameterName(qb.ChavePrimaria), DbType.String, qb.GetCommandValue(qb.ChavePrimaria, item));
            AddInParameter(query, qb.GetParameterAtivo(), DbType.String, qb.Ativo);

            IDataReader dr = null;
            
            try
            {
                dr = ExecuteReader(query);
            
                // One row from the reader is enough to report a duplicate, so validacao becomes
                // false.
                if (dr.Read())
                {
                    validacao = false;
                }

            }
            catch (Exception ex)
            {
                if (dr != null)
                    dr.Close();

                throw ex;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return validacao;
        }

        public bool ValidarVinculo(T item, params object[] entidades)
        {
            // Converte entidades em objetos do tipo string, baseado em seu tipo
            string[] entidadesStr = new string[entidades.Length];
            // Each entry is turned into a table name: a Type through its QueryBuilder's entity
            // name, a string as written. Any other kind of entry throws ArgumentException before
            // any SQL is run.
            for (int i = 0; i < entidadesStr.Length; i++)
            {
                if (entidades[i] is Type)
                {
                    entidadesStr[i] = GetQueryBuilder((Type)entidades[i]).EntidadeName;
                }
                else if (entidades[i] is String)
                {
                    entidadesStr[i] = (String)entidades[i];
                }
                else {
                    throw new ArgumentException("Array entidades deve conter objetos apenas dos tipos Type ou String");
                }
            }

            // entidadesStr is a string[], so this call resolves to the string overload rather than
            // back to this one.
            return ValidarVinculo(item, entidadesStr);
        }

        public bool ValidarVinculo(T item, params Type[] entidades)
        {
            // Converte entidades em objetos do tipo string, baseado em seu tipo
            string[] entidadesStr = new string[entidades.Length];
            for (int i = 0; i < entidadesStr.Length; i++)
            {
                // Each Type maps to the entity name of its QueryBuilder; the string overload then
                // does the check.
                entidadesStr[i] = GetQueryBuilder(entidades[i]).EntidadeName;
            }

            return ValidarVinculo(item, entidadesStr);
        }

        public bool ValidarVinculo(T item, params string[] entidades)
        {
            // Returns true when no active row in any of the named tables holds this item's key.
            // For tables {"A","B"} the text is "SELECT k FROM A WHERE <k cond in A> AND A.cd_Sr =
            // 0 UNION SELECT k FROM B WHERE <k cond in B> AND B.cd_Sr = 0".
            var qb = GetQueryBuilder(typeof(T));
            StringBuilder strQueryBuild = new StringBuilder();
            bool validacao = true;

            foreach (string entidade in entidades)
            {
                strQueryBuild.AppendFormat("SELECT {0} FROM {1} WHERE {2} AND {3}.cd_Sr = 0", qb.ChavePrimaria, entidade, qb.GetWhere(qb.ChavePrimaria, entidade), entidade);
                strQueryBuild.Append(" UNION ");
            }

            // The trailing " UNION " is cut off. An empty entidades leaves an empty builder, so
            // the length passed to Substring is negative and it throws.
            var strSql = strQueryBuild.ToString().Substring(0, strQueryBuild.Length - " UNION ".Length);
            var query = GetSqlStringCommand(strSql);

            // One key parameter is enough because every UNION branch refers to the same parameter
            // name.
            AddInParameter(query, qb.GetParameterName(qb.ChavePrimaria), qb.GetDbType(qb.ChavePrimaria), qb.GetCommandValue(qb.ChavePrimaria, item));

            IDataReader dr = null;

            try
            {
                dr = ExecuteReader(query);

                // Any row means some listed table still references the item, so the check fails.
                if (dr.Read())
                {
                    validacao = false;
                }
            }
            catch (Exception ex)
            {
                if (dr != null)
                    dr.Close();

                throw ex;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return validacao;
        }
    }
}
