/*
 * Provides a generic repository for entities that handles saving, bulk insert, deletion,
 * restoration and filtered querying over a DbSet adapter taken from the base repository. Every
 * write path (Salvar, Inserir, Alterar, Excluir, Restaurar) runs under the shared
 * AspectSetting.Locker, calls AspectSetting.Block before touching the set and commits afterwards.
 * Queries are narrowed by the entity's interfaces: soft-deletable types get a deletion filter and
 * versioned types get a version filter, both built by query services resolved from IoC. Salvar
 * first stamps the entity and its AutoVersion children with a version, then looks up an existing
 * row through WhereByIndex to choose between adding and updating.
 */
namespace Pridemex.Foundation.Core.Data
{
    #region Usings

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using Aspect;
    using NewFramework;

    #endregion

    public class EntityRepository<T> : EntityRepository, IRepository<T>, IEntityRepository<T>, ILazyLoad<T>,
                                       IQueryToList<T>, IFindIndex<T>, IVersionSelector<T>
        where T : class, IEntity
    {
        /// <summary>
        /// Set once in each constructor from the base class's Set&lt;T&gt;(), so every member below
        /// works on the same adapter and context.
        /// </summary>
        private IDbSetAdapter<T> _dbSet;

        /// <summary>
        /// Resolves the context factory from the IoC container; the other two constructors take a
        /// factory or a DbContext directly.
        /// </summary>
        public EntityRepository() : base(IoC.Resolve<IDbContextFactory>())
        {
            _dbSet = Set<T>();
        }

        public EntityRepository(IDbContextFactory dbFactory) : base(dbFactory)
        {
            _dbSet = Set<T>();
        }

        public EntityRepository(System.Data.Entity.DbContext dbContext) : base(dbContext)
        {
            _dbSet = Set<T>();
        }

        public IDbSetAdapter<T> DbSet => _dbSet;

        /// <summary>
        /// Adds or updates and returns the resulting Id. The version must be set before
        /// FindByIndex, because the version index lookup depends on the entity's stamped version.
        /// </summary>
        public virtual int Salvar(T e)
        {
            var abort = false;

            lock (AspectSetting.Locker)
            {
                try
                {
                    var isHistory = false;
                    Check.NotNull(e);
                    // Receives isNew from GetNewVersion; when true the entity is treated as a new
                    // history row and is added even if an index match exists.
                    SetCurrentVersion(e, out isHistory);
                    // Block's return value decides whether the finally block unblocks: if it
                    // returns true, Unblock always runs; if false, it runs only when an exception
                    // sets abort.
                    abort = AspectSetting.Block();
                    var responseType = FindByIndex(e);

                    // A missing match or a match with Id 0 counts as not found.
                    if ((responseType.IsNull() || responseType.Id == 0) || isHistory)
                    {
                        responseType = DbSet.Add(e);
                    }
                    else
                    {
                        // The update sends a mapped copy carrying the found row's Id, so the
                        // stored row keeps its key whatever Id the caller passed.
                        var responseType2 = e.MapEntityTo<T>();
                        responseType2.Id = responseType.Id;
                        DbSet.Update(responseType2);
                    }

                    Commit();
                    return responseType.Id;
                }
                catch (Exception)
                {
                    abort = true;
                    throw;
                }
                finally
                {
                    if (abort) AspectSetting.Unblock();
                }
            }
        }


        /// <summary>
        /// Bypasses the lock, versioning and Commit; rows go straight to the table through
        /// SqlBulkCopy. An empty list writes no rows.
        /// </summary>
        public virtual void InserirColecao(IList<T> e)
        {
            var dataTable = DataTableHelper.CreateDataTableByEntity<T>();

            foreach (var item in e)
                DataTableHelper.AddEntity(dataTable, item);

            SalvarBulk(dataTable);
        }



        /// <summary>
        /// Maps each DataTable column to a destination column of the same name and writes to the
        /// table named by dataTable.TableName. The connection must be a SqlConnection for the cast
        /// to be usable.
        /// </summary>
        void SalvarBulk(DataTable dataTable)
        {
            var con = DbConnectionHelper.GetConnection().CastAs<System.Data.SqlClient.SqlConnection>();
            con.Open();
            using (var sqlBulkCopy = new System.Data.SqlClient.SqlBulkCopy(con))
            {
                sqlBulkCopy.DestinationTableName = dataTable.TableName;

                foreach (var column in dataTable.Columns)
                    sqlBulkCopy.ColumnMappings.Add(column.ToString(), column.ToString());

                sqlBulkCopy.WriteToServer(dataTable);
            }
            con.Close();
        }

        /// <summary>
        /// Adds without index lookup or versioning and returns what the adapter's Add gives back,
        /// after Commit.
        /// </summary>
        public virtual T Inserir(T e)
        {
            var abort = false;

            lock (AspectSetting.Locker)
            {
                try
                {
                    Check.NotNull(e);
                    abort = AspectSetting.Block();
                    var responseType = DbSet.Add(e);
                    Commit();
                    return responseType;
                }
                catch (Exception)
                {
                    abort = true;
                    throw;
                }
                finally
                {
                    if (abort) AspectSetting.Unblock();
                }
            }
        }

        /// <summary>
        /// Updates the given instance as-is, without the mapping and Id lookup that Salvar does.
        /// </summary>
        public virtual T Alterar(T e)
        {
            var abort = false;

            lock (AspectSetting.Locker)
            {
                try
                {
                    Check.NotNull(e);
                    abort = AspectSetting.Block();
                    var responseType = DbSet.Update(e);
                    Commit();
                    return responseType;
                }
                catch (Exception)
                {
                    abort = true;
                    throw;
                }
                finally
                {
                    if (abort) AspectSetting.Unblock();
                }
            }
        }

        /// <summary>
        /// Removes by Id and commits. If the root cause is a SqlException whose first error is
        /// number 547 (a constraint conflict, such as a row still referenced by a foreign key), a
        /// plain Exception with a short message replaces it; any other error is rethrown unchanged.
        /// </summary>
        public virtual void Excluir(int id)
        {
            var abort = false;

            lock (AspectSetting.Locker)
            {
                try
                {
                    abort = AspectSetting.Block();
                    DbSet.Remove(id);
                    Commit();
                }
                catch (Exception ex)
                {
                    abort = true;
                    var mySql = ex.GetBaseException() as System.Data.SqlClient.SqlException;

                    if (mySql != null)
                    {
                        if (mySql.Errors.Count > 0)
                        {
                            var errorLevel = mySql.Errors[0].Number;

                            if (errorLevel == 547) throw new Exception("Registro já vinculado.");
                        }
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    if (abort) AspectSetting.Unblock();
                }
            }
        }

        /// <summary>
        /// Looks up by key through the adapter, so no deletion or version filter is applied, unlike
        /// Listar and Query.
        /// </summary>
        public virtual T Obter(int id)
        {
            return DbSet.Find(id);
        }

        public virtual IList<T> Listar()
        {
            return Query().QueryToList();
        }


        public virtual IObjectDataList<T> ListarPaginado(IObjectDataList obj)
        {
            return Query().ToObjectDataList(obj);
        }


        /// <summary>
        /// Equivalent to isExcluido false and no version, so soft-deleted rows are left out by
        /// default.
        /// </summary>
        public IQueryable<T> Query()
        {
            var query = DbSet.Query();
            return Where(query);
        }

        public IQueryable<T> Query(bool isExcluido)
        {
            var query = DbSet.Query();
            return Where(query, isExcluido);
        }

        public IQueryable<T> Query(int? versao)
        {
            var query = DbSet.Query();
            return Where(query, versao);
        }

        /// <summary>
        /// The filter is applied by the adapter first, then the deletion and version filters are
        /// added on top.
        /// </summary>
        public IQueryable<T> Query(Expression<Func<T, bool>> filtro, bool isExcluido = false)
        {
            var query = DbSet.Query(filtro);
            return Where(query, isExcluido);
        }

        public IQueryable<T> Query(Expression<Func<T, bool>> filtro, int? versao, bool isExcluido = false)
        {
            var query = DbSet.Query(filtro);
            return Where(query, versao, isExcluido);
        }

        /// <summary>
        /// Hands the entity to the adapter's Restore and commits under the same lock and
        /// Block/Unblock pattern as the other writes.
        /// </summary>
        public virtual void Restaurar(T e)
        {
            var abort = false;

            lock (AspectSetting.Locker)
            {
                try
                {
                    Check.NotNull(e);
                    abort = AspectSetting.Block();
                    DbSet.Restore(e);
                    Commit();
                }
                catch (Exception)
                {
                    abort = true;
                    throw;
                }
                finally
                {
                    if (abort) AspectSetting.Unblock();
                }
            }
        }

        public void Versionar(T e)
        {
        }

        /// <summary>
        /// Only takes the lock and runs Block, unblocking on error or when Block returns true; the
        /// operation type and entity are not read.
        /// </summary>
        public void Auditar(EnumAuditOperationType type, T e)
        {
            var abort = false;

            lock (AspectSetting.Locker)
            {
                try
                {
                    abort = AspectSetting.Block();
                }
                catch (Exception)
                {
                    abort = true;
                    throw;
                }
                finally
                {
                    if (abort) AspectSetting.Unblock();
                }
            }
        }

        private IQueryable<T> Where(IQueryable<T> query, bool isExcluido = false)
        {
            return Where(query, null, isExcluido);
        }

        /// <summary>
        /// Each filter applies only when T implements the matching interface, so a plain entity
        /// type gets the query back unchanged. The version filter is given both a version selector
        /// query and the requested version.
        /// </summary>
        private IQueryable<T> Where(IQueryable<T> query, int? versao, bool isExcluido = false)
        {
            if (typeof(T).IsAssignableTo<IDelEntity>())
                query = IoC.Resolve<IDelQuery<T>>().Where(query, isExcluido);

            if (typeof(T).IsAssignableTo<IVersionEntity>())
            {
                var queryVersion = QueryVersionSelector(versao);
                query = IoC.Resolve<IVersionQuery<T>>().WhereByVersion(query, queryVersion, versao);
            }

            return query;
        }

        public virtual IList<T> QueryToList(IQueryable<T> query)
        {
            return query.ToList();
        }

        public virtual T Find(int id)
        {
            return Obter(id);
        }

        public virtual IList<T> FindAll(Expression<Func<T, bool>> predicate)
        {
            return Query(predicate).QueryToList();
        }


        public virtual IList<T> FindAll(Expression<Func<T, bool>> predicate, int? version)
        {
            return Query(predicate, version).QueryToList();
        }

        /// <summary>
        /// Builds the selector from the unfiltered DbSet query, not from the query being narrowed
        /// by Where.
        /// </summary>
        public virtual IQueryable<T> QueryVersionSelector(int? version)
        {
            return IoC.Resolve<IVersionQuery<T>>().QueryVersionSelector(DbSet.Query(), version);
        }

        /// <summary>
        /// Sets isNew only for IVersion types. With versionTable still null, the first
        /// GetNewVersion call always yields isNew false; for entities that cast to IVersionEntity,
        /// the highest stored version for their Chave is read and the version recomputed against
        /// it. Non-IVersion types just use the write version. Children are stamped in every case.
        /// </summary>
        private void SetCurrentVersion(T e, out bool isNew)
        {
            isNew = false;

            if (e.IsNotNull())
            {
                var isVersion = typeof(T).IsAssignableTo<IVersion>();
                var versionEntity = e.GetVersion<T>();
                int? versionWrite = VersionHelper.GetVersion(EnumVersionType.Write);
                int? versionTable = null;

                var version = isVersion
                                  ? GetNewVersion(versionEntity, versionWrite, versionTable, out isNew)
                                  : versionWrite;

                if (isVersion)
                {
                    var versionEntityGeneric = e.CastAs<IVersionEntity>();

                    if (versionEntityGeneric.IsNotNull())
                    {
                        versionTable = IoC.Resolve<IVersionQuery<T>>().MaxVersion(DbSet.Query(),
                                                                                  versionEntityGeneric.Chave);
                        version = GetNewVersion(versionEntity, versionWrite, versionTable, out isNew);
                    }
                    e.SetVersion(version, isNew);
                }

                SetChildVersion(e, version, isNew);
            }
        }

        /// <summary>
        /// Handles properties marked with AutoVersionAttribute. Collection items receive the
        /// parent's version and isNew; a single child receives the version with isNew false.
        /// </summary>
        void SetChildVersion<T1>(T1 e, int? version, bool isNew)
        {
            var properties = Reflector.GetPropertiesWith<AutoVersionAttribute>(e);

            foreach (var pi in properties)
            {
                var propValue = pi.TryGetValue(e);

                if (propValue.IsNotNull())
                {
                    if (propValue.GetType().IsCollection())
                    {
                        var collection = propValue.CastAs<IEnumerable>();
                        foreach (var item in collection)
                        {
                            item.SetVersion(version, isNew);
                        }
                    }
                    else
                    {
                        propValue.SetVersion(version, false);

                        var propChildVersion = propValue.CastAs<IVersionEntity>();

                        if (propChildVersion.IsNotNull())
                        {
                            //Se a propriedade é relacional, atualiza a propriedade chave com a versão do relacionamento.
                            var attrFk = Reflector.GetAttribute<ForeignKeyAttribute>(pi);

                            // Resolves IVersionQuery for the property's type through reflection,
                            // finds the matching row by index in the context's set, and copies its
                            // Id into the property named by the ForeignKey attribute, but only
                            // when that Id is greater than 0.
                            if (attrFk.IsNotNull())
                            {
                                var wb = IoC.Resolve(typeof(IVersionQuery<>).MakeGenericType(pi.PropertyType));
                                var query = DbContext.Set(pi.PropertyType);
                                dynamic queryByIndex = Reflector.InvokeMethod(wb, "WhereByIndex", new object[] { query, propChildVersion });
                                var eFeature = Queryable.FirstOrDefault(queryByIndex);
                                int eFeatureId = EntityExtensions.GetId(eFeature);

                                if (eFeatureId > 0)
                                {
                                    Reflector.SetPropertyValue(e, attrFk.Name, eFeatureId);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null inputs count as 0. Examples: entity 3, select 2, table null returns 3 with isNew
        /// false; entity 0, select 0, table 5 returns 5 with isNew false; entity 0, select 0, table
        /// null returns 1; entity 1, select 4, table 3 returns 4 with isNew true, because 4 exceeds
        /// the stored maximum.
        /// </summary>
        private int? GetNewVersion(int? entityVersion, int? selectVersion, int? tableVersion, out bool isNew)
        {
            var entity = entityVersion.GetValueOrDefault();
            var select = selectVersion.GetValueOrDefault();
            var table = tableVersion.GetValueOrDefault();

            if (entity > select)
            {
                isNew = tableVersion.IsNotNull() && entity > table;
                return entity;
            }

            if (select == 0)
            {
                isNew = tableVersion.IsNotNull() && table == 0;
                return table == 0 ? 1 : table;
            }

            isNew = tableVersion.IsNotNull() && select > table;
            return select;
        }

        /// <summary>
        /// Returns null when nothing matches, which Salvar treats as a new entity.
        /// </summary>
        public T FindByIndex(T e)
        {
            return WhereByIndex(e).FirstOrDefault();
        }


        /// <summary>
        /// The version, code and multi filters are chained, so an entity type implementing several
        /// must match all of them. When none applies, the deletion-filtered query is discarded and
        /// the lookup falls back to Query by Id, which reapplies the standard filters.
        /// </summary>
        public virtual IQueryable<T> WhereByIndex(T e)
        {
            var query = DbSet.Query();
            var isSimple = false;

            if (typeof(T).IsAssignableTo<IDelEntity>())
                query = IoC.Resolve<IDelQuery<T>>().Where(query, false);

            if (typeof(T).IsAssignableTo<IVersionEntity>())
            {
                query = IoC.Resolve<IVersionQuery<T>>().WhereByIndex(query, e);
                isSimple = true;
            }

            if (typeof(T).IsAssignableTo<ICodeEntity>())
            {
                query = IoC.Resolve<ICodeQuery<T>>().WhereByIndex(query, e);
                isSimple = true;
            }

            if (typeof(T).IsAssignableTo<IMultiEntity>())
            {
                query = IoC.Resolve<IMultiQuery<T>>().WhereByIndex(query, e);
                isSimple = true;
            }

            return isSimple ? query : Query(x => x.Id == e.Id);
        }
    }
}
