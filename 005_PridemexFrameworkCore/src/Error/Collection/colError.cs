/*
 * Keeps clsError objects in a string-keyed dictionary built on DictionaryBase, and exposes a typed
 * indexer, Add, Contains, Remove and the key and value collections. Every add, replace and remove
 * first passes through the validation hooks below. These reject any key that is not a string or is
 * shorter than five characters. The hooks throw before the underlying hashtable is touched, so a
 * rejected call leaves the contents unchanged.
 */
using System;
using System.Collections;
using Pridemex.Framework.Core.Log.Collection;
using Pridemex.Framework.Core.Main;
using Pridemex.Framework.Core.Error.Class;

namespace Pridemex.Framework.Core.Error.Collection
{
    public class colError:DictionaryBase
    {
        public clsError this[string key]
        {
            get
            {
                // A missing key yields null from the underlying hashtable, so the cast returns
                // null rather than throwing.
                return ((clsError)Dictionary[key]);
            }
            set
            {
                // Assignment runs OnValidate and then OnSet, so a key such as "E001" (length 4)
                // throws ArgumentException while "E0001" (length 5) is stored or replaced.
                Dictionary[key] = value;
            }
        }

        public ICollection Keys
        {
            get
            {
                return (Dictionary.Keys);
            }
        }

        public ICollection Values
        {
            get
            {
                return (Dictionary.Values);
            }
        }

        public void Add(string key, clsError value)
        {
            clsError teste = new clsError();
            teste = value;
            // A key that already exists makes Dictionary.Add throw ArgumentException; a new key is
            // checked by OnValidate and OnInsert before it is stored.
            Dictionary.Add(key, teste);
        }
        

        public bool Contains(string key)
        {
            return (Dictionary.Contains(key));
        }

        public void Remove(string key)
        {
            Dictionary.Remove(key);
        }

        protected override void OnInsert(Object key, Object value)
        {
            // A null key makes GetType throw NullReferenceException before this comparison; the
            // exact type match accepts only string keys.
            if (key.GetType() != Type.GetType("System.String"))
                throw new ArgumentException("key must be of type String.", "key");

            string keystr = (string)key;

            // A key of exactly five characters passes; each hook below repeats this same pair of
            // checks.
            if (keystr.Length < 5)
                throw new ArgumentException("key must be more than 5 characters in length.", "key");
        }

        protected override void OnRemove(Object key, Object value)
        {
            if (key.GetType() != Type.GetType("System.String"))
                throw new ArgumentException("key must be of type String.", "key");

            string keystr = (string)key;

            if (keystr.Length < 5)
                throw new ArgumentException("key must be more than 5 characters in length.", "key");
        }

        protected override void OnSet(Object key, Object oldValue, Object newValue)
        {
            if (key.GetType() != Type.GetType("System.String"))
                throw new ArgumentException("key must be of type String.", "key");

            string keystr = (string)key;

            if (keystr.Length < 5)
                throw new ArgumentException("key must be more than 5 characters in length.", "key");
        }

        protected override void OnValidate(Object key, Object value)
        {
            if (key.GetType() != Type.GetType("System.String"))
                throw new ArgumentException("key must be of type String.", "key");

            string keystr = (string)key;

            if (keystr.Length < 5)
                throw new ArgumentException("key must be more than 5 characters in length.", "key");
        }
    }
}
