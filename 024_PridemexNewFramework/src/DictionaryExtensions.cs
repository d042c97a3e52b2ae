/*
 * Extension helpers for generic dictionaries, non-generic dictionaries and NameValueCollection.
 * They make sorted or inverted copies, copy entries into a Hashtable, look up values with a
 * fallback instead of throwing, and add-or-overwrite entries. GetOrDefault passes the result of
 * the matching TryGetValue overload to ConvertTo with the caller's fallback, so a missing key
 * reaches ConvertTo as null. AddRange upserts each source entry through TrySetValue. Sort,
 * SortByValue, Invert and ToHashTable return new collections and leave the input unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections;

namespace Pridemex.NewFramework {
    public static class DictionaryExtensions {

        /// <summary>
        /// Returns a new SortedDictionary that holds a copy of the entries, ordered by the key
        /// type's default comparer.
        /// </summary>
        public static System.Collections.Generic.IDictionary<TKey, TValue> Sort<TKey, TValue>(this System.Collections.Generic.IDictionary<TKey, TValue> dictionary) {
            return new System.Collections.Generic.SortedDictionary<TKey, TValue>(dictionary);
        }

        public static System.Collections.Generic.IDictionary<TKey, TValue> Sort<TKey, TValue>(this System.Collections.Generic.IDictionary<TKey, TValue> dictionary, System.Collections.Generic.IComparer<TKey> comparer) {
            return new System.Collections.Generic.SortedDictionary<TKey, TValue>(dictionary, comparer);
        }

        public static System.Collections.Generic.IDictionary<TKey, TValue> SortByValue<TKey, TValue>(this System.Collections.Generic.IDictionary<TKey, TValue> dictionary) {
            // Copies into a SortedDictionary first so that entries are in key order. Because
            // OrderBy is stable, equal values keep that key order. Example: {b:1, a:1, c:0}
            // becomes a:1, b:1, c:0 by key, then c:0, a:1, b:1 by value, which is the order the
            // result Dictionary is filled in.
            return System.Linq.Enumerable.ToDictionary(System.Linq.Enumerable.OrderBy(new SortedDictionary<TKey, TValue>(dictionary), kvp => kvp.Value), item => item.Key, item => item.Value);
        }

        public static System.Collections.Generic.IDictionary<TValue, TKey> Invert<TKey, TValue>(this System.Collections.Generic.IDictionary<TKey, TValue> dictionary) {
            Check.NotNull(dictionary, "dictionary");
            // Values become keys. Two entries with the same value make ToDictionary throw
            // ArgumentException, and a null value throws as a key.
            return System.Linq.Enumerable.ToDictionary(dictionary, pair => pair.Value, pair => pair.Key);
        }

        public static System.Collections.Hashtable ToHashTable<TKey, TValue>(this System.Collections.Generic.IDictionary<TKey, TValue> dictionary) {
            // A null dictionary gives an empty Hashtable rather than an exception.
            Hashtable hashTable = new Hashtable();
            if(dictionary != null) {
                foreach(System.Collections.Generic.KeyValuePair<TKey, TValue> item in dictionary) {
                    hashTable.Add(item.Key, item.Value);
                }
            }
            return hashTable;
        }

        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) {
            // The fallback is default(TValue), so a miss yields 0 for int and null for reference
            // types.
            return TryGetValue<TKey, TValue>(dictionary, key, default(TValue));
        }

        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue) {
            // Seeding with the fallback means a null dictionary or null key returns it without a
            // lookup. Example: {"a":1}, key "b", fallback 5 returns 5.
            TValue value = defaultValue;
            if(dictionary.IsNotNull() && key.IsNotNull() && !dictionary.TryGetValue(key, out value)) {
                // On a miss the out parameter is reset to default(TValue): give the caller's fallback.
                value = defaultValue;
            }
            return value;
        }

        public static object TryGetValue(this System.Collections.IDictionary dictionary, object key) {
            object value = null;
            // The result is also null when the key is present with a null value, so the two cases
            // look the same to the caller.
            if(dictionary.IsNotNull() && dictionary.Contains(key)) {
                value = dictionary[key];
            }
            return value;
        }

        public static void TrySetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value) {
            // Does nothing when the dictionary or key is null. Otherwise a missing key is added
            // and an existing one is overwritten.
            if(dictionary.IsNotNull() && key.IsNotNull()) {
                if(!dictionary.ContainsKey(key)) {
                    dictionary.Add(key, value);
                } else {
                    dictionary[key] = value;
                }
            }
        }

        public static void TrySetValue(this System.Collections.IDictionary dictionary, object key, object value) {
            // Same upsert for non-generic dictionaries, with the same null guards.
            if(dictionary.IsNotNull() && key.IsNotNull()) {
                if(!dictionary.Contains(key)) {
                    dictionary.Add(key, value);
                } else {
                    dictionary[key] = value;
                }
            }
        }

        public static T GetOrDefault<T>(this System.Collections.IDictionary dictionary, object key) {
            return GetOrDefault<T>(dictionary, key, default(T));
        }

        public static T GetOrDefault<T>(this System.Collections.IDictionary dictionary, object key, T defaultValue) {
            // A missing key gives null from TryGetValue, which is handed to ConvertTo together
            // with the fallback.
            return dictionary.TryGetValue(key).ConvertTo(defaultValue);
        }

        /// <summary>
        /// Adds or overwrites every entry of the source.
        /// </summary>
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IDictionary<TKey, TValue> source) {
            // A null source is a no-op. Keys already in the target are overwritten by the source's
            // values.
            if(source.IsNotNull()) {
                foreach(var item in source) {
                    dictionary.TrySetValue(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// The value under the key, or null when the collection or the key is absent.
        /// </summary>
        public static string TryGetValue(this System.Collections.Specialized.NameValueCollection collection, string key) {
            // The NameValueCollection indexer returns a key's multiple values joined by commas, or
            // null when the key is absent.
            return collection.IsNotNull() && key.IsNotNull() ? collection[key] : null;
        }

        public static T GetOrDefault<T>(this System.Collections.Specialized.NameValueCollection collection, string key) {
            return collection.GetOrDefault(key, default(T));
        }

        public static T GetOrDefault<T>(this System.Collections.Specialized.NameValueCollection collection, string key, T defaultValue) {
            // Same path as the IDictionary overload: the string lookup, or null, goes to ConvertTo
            // with the fallback.
            return collection.TryGetValue(key).ConvertTo(defaultValue);
        }

    }
}
