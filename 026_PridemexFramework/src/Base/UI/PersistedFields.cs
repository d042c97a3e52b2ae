/*
 * Copies attributed non-public instance fields of a control to and from request storage by
 * reflection. LoadViewState and SaveViewState handle fields tagged for ViewState. OnInit reads,
 * and OnUnload writes, fields tagged for Application, HttpContext.Items, Session or Cache, so a
 * value stored at unload is read back at a later init. Each key is the runtime type's short name
 * followed by the attribute's key for the field, so every instance of one type shares the same
 * Application, Session and Cache entries.
 */
using System.Reflection;
using System.Web;
using System.Web.UI;

namespace Pridemex.Framework.Base.UI
{
    static class PersistedFields
    {
        /// <summary>
        /// Public and static fields are not scanned, and GetFields does not return private fields
        /// declared on a base class of the runtime type.
        /// </summary>
        const BindingFlags FieldBindingFlags =
            BindingFlags.NonPublic | BindingFlags.Instance;

        internal static void LoadViewState(Control c, StateBag viewState)
        {
            FieldInfo[] fields = c.GetType().GetFields(FieldBindingFlags);
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo fi = fields[i];
                PersistAttribute pa = PersistAttribute.GetAttribute(
                    fi, Location.ViewState);
                if (pa != null)
                {
                    // A missing ViewState entry reads as null, which TrySetValue ignores, leaving
                    // the field at its initializer value.
                    TrySetValue(c, fi, viewState[c.GetType().Name + pa.GetKeyFor(fi)]);
                }
            }
        }

        internal static void OnInit(Control c)
        {
            FieldInfo[] fields = c.GetType().GetFields(FieldBindingFlags);
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo fi = fields[i];
                PersistAttribute pa = PersistAttribute.GetAttribute(fi);
                if (pa != null)
                {
                    string key = c.GetType().Name + pa.GetKeyFor(fi);
                    // Locations with no case here, such as ViewState, are left to LoadViewState.
                    switch (pa.Location)
                    {
                        case Location.Application:
                            TrySetValue(c, fi,
                                HttpContext.Current.Application[key]);
                            break;
                        case Location.Context:
                            TrySetValue(c, fi,
                                HttpContext.Current.Items[key]);
                            break;
                        case Location.Session:
                            TrySetValue(c, fi,
                                HttpContext.Current.Session[key]);
                            break;
                        case Location.Cache:
                            TrySetValue(c, fi,
                                HttpContext.Current.Cache[key]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the page's own unload, so changes made anywhere in the request are what gets
        /// stored; Items entries last only for the current request.
        /// </summary>
        internal static void OnUnload(Control c)
        {
            FieldInfo[] fields = c.GetType().GetFields(FieldBindingFlags);
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo fi = fields[i];
                PersistAttribute pa = PersistAttribute.GetAttribute(fi);
                if (pa != null)
                {
                    string key = c.GetType().Name + pa.GetKeyFor(fi);
                    switch (pa.Location)
                    {
                        case Location.Application:
                            HttpContext.Current.Application[key] =
                                TryGetValue(c, fi);
                            break;
                        case Location.Context:
                            HttpContext.Current.Items[key] =
                                TryGetValue(c, fi);
                            break;
                        case Location.Session:
                            HttpContext.Current.Session[key] =
                                TryGetValue(c, fi);
                            break;
                        case Location.Cache:
                            // Cache cannot hold null, so a null field removes the entry instead.
                            if (TryGetValue(c, fi) == null)
                                HttpContext.Current.Cache.Remove(key);
                            else
                                HttpContext.Current.Cache[key] =
                                    TryGetValue(c, fi);
                            break;
                    }
                }
            }
        }

        internal static void SaveViewState(Control c, StateBag viewState)
        {
            FieldInfo[] fields = c.GetType().GetFields(FieldBindingFlags);
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo fi = fields[i];
                PersistAttribute pa = PersistAttribute.GetAttribute(
                    fi, Location.ViewState);
                if (pa != null)
                    viewState[c.GetType().Name + pa.GetKeyFor(fi)] = TryGetValue(c, fi);
            }
        }

        internal static object TryGetValue(Control c, FieldInfo fi)
        {
            return fi.GetValue(c);
        }

        internal static void TrySetValue(Control c, FieldInfo fi, object p)
        {
            // Null values are skipped, so a stored null never clears a field and the field keeps
            // what it held before.
            if (fi != null && p != null)
                fi.SetValue(c, p);
        }
    }
}
