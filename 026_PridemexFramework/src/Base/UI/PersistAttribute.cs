/*
 * Field attribute naming where a control field is stored and under which key; TTT reads it for
 * each field and builds the storage key with GetKeyFor.
 */
using System;

namespace Pridemex.Framework.Base.UI
{
    /// <summary>
    /// Applies to fields only, and since AllowMultiple is not set, a field carries at most one of
    /// these attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PersistAttribute : Attribute
    {
        string key;
        Location loc;

        #region .ctors

        /// <summary>
        /// By default a field is stored in view state with no key prefix.
        /// </summary>
        public PersistAttribute()
            : this(Location.ViewState, null) { }

        public PersistAttribute(Location location)
            : this(location, null) { }

        public PersistAttribute(Location location, string key)
        {
            this.Location = location;
            this.Key = key;
        }

        #endregion

        #region Utils

        public static PersistAttribute GetAttribute(System.Reflection.MemberInfo mi)
        {
            return (PersistAttribute)Attribute.GetCustomAttribute(
                mi, typeof(PersistAttribute));
        }

        public static PersistAttribute GetAttribute(System.Reflection.MemberInfo mi, Location forLocation)
        {
            PersistAttribute pa = GetAttribute(mi);
            // Returns null both when the field has no attribute and when the attribute targets a
            // different location.
            return (pa == null || pa.Location != forLocation) ? null : pa;
        }

        public string GetKeyFor(System.Reflection.MemberInfo mi)
        {
            // With Key "K" and field "total" this gives "K_total"; with no Key it gives just
            // "total".
            return (Key != null) ? Key + "_" + mi.Name : mi.Name;
        }

        #endregion

        #region Properties

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public Location Location
        {
            get { return loc; }
            set { loc = value; }
        }

        #endregion
    }
}
