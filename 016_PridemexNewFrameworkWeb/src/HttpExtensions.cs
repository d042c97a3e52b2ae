/*
 * Null-tolerant read, write and typed read helpers for session and application state. A read on a
 * null state returns null, and a write to one is ignored. This matters when
 * HttpContext.Current.Session is null because the handler has no session. The typed getters hand
 * the raw stored object to ConvertTo, optionally with a fallback value.
 */
using System;
using System.Web;
using System.Net.Mail;
using System.Web.UI;
using System.Web.Hosting;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;

namespace Pridemex.NewFramework.Web
{
    public static class HttpExtensions 
    {
        #region Session Extensions
        /// <summary>
        /// A missing key also gives null, since the session indexer returns null for unknown names.
        /// </summary>
        public static Object TryGetValue(this HttpSessionState state, String name)
        {
            Object result = null;
            if (state.IsNotNull())
            {
                result = state[name];
            }
            return result;
        }
        public static void TrySetValue(this HttpSessionState state, String name, Object value)
        {
            if (state.IsNotNull())
            {
                state[name] = value;
            }
        }
        public static T GetOrDefault<T>(this HttpSessionState state, String name)
        {
            return (state.TryGetValue(name)).ConvertTo<T>();
        }
        public static T GetOrDefault<T>(this HttpSessionState state, String name, T defaultValue)
        {
            return (state.TryGetValue(name)).ConvertTo<T>(defaultValue);
        }
        #endregion

        #region Application Extensions
        /// <summary>
        /// Application state is shared by every request of the application, so an update computed
        /// from the current value must wrap the read and the write in the state's Lock and UnLock.
        /// </summary>
        public static Object TryGetValue(this HttpApplicationState state, String name)
        {
            Object result = null;
            if (state.IsNotNull())
            {
                result = state[name];
            }
            return result;
        }
        public static void TrySetValue(this HttpApplicationState state, String name, Object value)
        {
            if (state.IsNotNull())
            {
                state[name] = value;
            }
        }
        public static T GetOrDefault<T>(this HttpApplicationState state, String name)
        {
            return (state.TryGetValue(name)).ConvertTo<T>();
        }
        public static T GetOrDefault<T>(this HttpApplicationState state, String name, T defaultValue)
        {
            return (state.TryGetValue(name)).ConvertTo<T>(defaultValue);
        }
        #endregion
    }
}
