/*
 * Stores and looks up auth tokens in the Entity Framework context from IDbContextFactory. SaveDb
 * marks expired tokens for removal, then inserts a copy of the token or updates the row with the
 * same token string, and commits with SaveChanges. GetRowDb finds a token by its string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Pridemex.NewFramework;
using Pridemex.Foundation.Core.Data;
using System.Linq.Expressions;

namespace Pridemex.Foundation.Core
{
    internal class AuthenticationManager
    {
        public void SaveDb<T>(T token)
            where T : class, IAuthToken
        {
            var context = IoC.Resolve<IDbContextFactory>().GetContext();

            var dbSet = context.Set<T>();

            // RemoveExpiredTokens does not call SaveChanges itself.
            RemoveExpiredTokens<T>();

            var rDb = GetRowDb(dbSet, token.Token);

            var rT = Map(token);

            if (rDb.IsNull())
            {
                dbSet.Add(rT);
            }
            else
            {
                rDb.MapEntityFrom(rT);
                // The found row is tracked, so its values are copied from the mapped token and it
                // is marked Modified.
                context.Entry(rDb).State = System.Data.Entity.EntityState.Modified;
            }

            context.SaveChanges();
        }

        public void RemoveExpiredTokens<T>()
            where T : class, IAuthToken
        {
            var context = IoC.Resolve<IDbContextFactory>().GetContext();

            var dbSet = context.Set<T>();
            var now = DateTime.Now;

            // A token expires only once now is past its ExpirationDate; one equal to now is kept.
            Expression<Func<T, bool>> predicate = x => now > x.ExpirationDate;
            var lstExpirados = dbSet.Where(predicate);
            foreach (var t in lstExpirados)
            {
                dbSet.Remove(t);
            }
        }

        public T GetRowDb<T>(string key)
            where T : class, IAuthToken
        {
            T row = default(T);
            // Any exception while getting the context or querying leaves the result as default,
            // null.
            try
            {
                var context = IoC.Resolve<IDbContextFactory>().GetContext();
                var dbSet = context.Set<T>();

                row = GetRowDb(dbSet, key);
            }
            catch (Exception)
            {
            }

            return row;
        }

        private T GetRowDb<T>(System.Data.Entity.DbSet<T> dbSet, string token)
            where T : class, IAuthToken
        {
            // Case-sensitive match on Token; first match or null.
            return dbSet.Where(x => string.Compare(x.Token, token, false) == 0).FirstOrDefault();
        }

        private T Map<T>(T authToken)
            where T : class, IAuthToken
        {
            // Copies each writable property onto an instance from Reflector.CreateInstance, so the
            // object added to the set is not the caller's token object.
            var nT = Reflector.CreateInstance<T>();

            var props = Reflector.GetProperties(authToken, p => p.CanWrite);

            foreach (var p in props)
            {
                var v = p.TryGetValue(authToken);
                p.TrySetValue(nT, v);
            }

            return nT;
        }
    }
}
