/*
 * Keeps clsError objects in a DictionaryBase under string keys, and exposes a typed indexer, Add,
 * Contains, Remove and the Keys and Values views. Every change passes through the four overridden
 * hooks. Each hook throws ArgumentException when the key is not a string or is shorter than five
 * characters. So "E0001" is accepted, while "E01" is rejected before anything is stored or
 * removed.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using PRIDEMEX.General.Error.Class;

namespace PRIDEMEX.General.Error.Collecion
{
    public class colError : DictionaryBase
    {
        /// <summary>
        /// Reading a key that is absent returns null rather than throwing, because the underlying
        /// Hashtable yields null for missing keys. Setting a key that is absent adds it.
        /// </summary>
        public clsError this[string key]
        {
            get
            {
                return ((clsError)Dictionary[key]);
            }
            set
            {
                Dictionary[key] = value;
            }
        }

        /// <summary>
        /// Live views of the underlying table. Enumeration order is not the order of insertion.
        /// </summary>
        public ICollection Keys
        {
            get
            {
                return Dictionary.Keys;
            }
        }

        public ICollection Values
        {
            get
            {
                return Dictionary.Values;
            }
        }

        /// <summary>
        /// Throws ArgumentException when the key is already present. Use the indexer to replace an
        /// existing entry.
        /// </summary>
        public void Add(String key, clsError value)
        {
            clsError clsErro = new clsError();
            clsErro = value;

            Dictionary.Add(key, clsErro);
        }

        public bool Contains(String key)
        {
            return (Dictionary.Contains(key));
        }

        public void Remove(String key)
        {
            Dictionary.Remove(key);
        }

        protected override void OnInsert(Object key, Object value)
        {
            if (key.GetType() != System.Type.GetType("System.String"))
                throw new ArgumentException("key must be of type String.", "key");

            String stringKey = (String)key;
            if (stringKey.Length < 5)
                throw new ArgumentException("key must be more than 5 characters in length.", "key");
        }

        protected override void OnRemove(Object key, Object value)
        {
            if (key.GetType() != System.Type.GetType("System.String"))
                throw new ArgumentException("key must be of type String.", "key");

            String stringKey = (String)key;
            if (stringKey.Length < 5)
                throw new ArgumentException("key must be more than 5 characters in length.", "key");
        }

        protected override void OnSet(Object key, Object oldValue, Object newValue)
        {
            if (key.GetType() != System.Type.GetType("System.String"))
                throw new ArgumentException("key must be of type String.", "key");

            String stringKey = (String)key;
            if (stringKey.Length < 5)
                throw new ArgumentException("key must be more than 5 characters in length.", "key");
        }

        /// <summary>
        /// The base class calls this before OnInsert and OnSet, so the key rule is enforced here
        /// first. The identical checks in the other hooks repeat the same rule.
        /// </summary>
        protected override void OnValidate(Object key, Object value)
        {
            if (key.GetType() != System.Type.GetType("System.String"))
                throw new ArgumentException("key must be of type String.", "key");

            String stringKey = (String)key;
            if (stringKey.Length < 5)
                throw new ArgumentException("key must be more than 5 characters in length.", "key");
        }
    }
}
