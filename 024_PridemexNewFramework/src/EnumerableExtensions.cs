/*
 * Null-tolerant LINQ-style helpers for sequences. Most members treat a null source as empty and
 * return an empty array, list, dictionary, string or sequence instead of throwing. RemoveWhere,
 * ConvertAllTo and ConvertAllToType are iterators, so their bodies, including the null check, run
 * only when the result is enumerated. The string helpers build on each other: JoinPropertyValues
 * reads values through GetPropertyValues and formats them with JoinWith, which first drops null
 * items through IgnoreNull.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Pridemex.NewFramework {
    public static class EnumerableExtensions {

        /// <summary>
        /// The filter is a lazy Where. For value-type T the null comparison is always false, so no
        /// item is dropped.
        /// </summary>
        public static IEnumerable<T> IgnoreNull<T>(this IEnumerable<T> value) {
            return value == null
                ? Enumerable.Empty<T>() 
                : value.Where(item => item != null);
        }

        /// <summary>
        /// Keeps the items for which predicate is false, so {1,2,3} with x =&gt; x == 2 yields 1
        /// and 3. Being an iterator, even the null check waits until enumeration.
        /// </summary>
        public static IEnumerable<T> RemoveWhere<T>(this IEnumerable<T> value, Predicate<T> predicate) {
            if(value != null) {
                foreach(T item in value) {
                    if(!predicate(item)) {
                        yield return item;
                    }
                }
            }
        }


        /// <summary>
        /// Cast throws on the first element that cannot be cast to TResult, so the source must hold
        /// only compatible items.
        /// </summary>
        public static TResult[] ToArray<TResult>(this IEnumerable value) {
            return value != null 
                ? value.Cast<TResult>().ToArray() 
                : Enumerable.Empty<TResult>().ToArray();
        }

        public static TResult[] ToArray<T, TResult>(this IEnumerable<T> value, Func<T, TResult> selector) {
            return value != null 
                ? value.Select(selector).ToArray() 
                : Enumerable.Empty<TResult>().ToArray();
        }

        public static List<TResult> ToList<TResult>(this IEnumerable value) {
            return value != null 
                ? value.Cast<TResult>().ToList() 
                : Enumerable.Empty<TResult>().ToList();
        }

        public static List<TResult> ToList<T, TResult>(this IEnumerable<T> value, Func<T, TResult> selector) {
            return value != null 
                ? value.Select(selector).ToList() 
                : Enumerable.Empty<TResult>().ToList();
        }

        /// <summary>
        /// Keys are positions. The lambda captures cont and increments it once per item, so {a,b,c}
        /// becomes {0:a, 1:b, 2:c}. Because the counter is local to this call, keys never collide.
        /// </summary>
        public static Dictionary<int, T> ToDictionary<T>(this IEnumerable<T> value) {
            int cont = 0;
            return value != null 
                ? value.ToDictionary(x => cont++, x => x) 
                : new Dictionary<int, T>();
        }

        /// <summary>
        /// Every item is cast to TResult. The resulting list then goes to the index-keyed overload
        /// above.
        /// </summary>
        public static Dictionary<int, TResult> ToDictionary<TResult>(this IEnumerable value) {
            return value != null 
                ? value.ToList<TResult>().ToDictionary() 
                : new Dictionary<int, TResult>();
        }

        /// <summary>
        /// Boxes each item into an object array that can be passed as a params argument, as Concat
        /// below does.
        /// </summary>
        public static object[] ToParams<T>(this IEnumerable<T> value) {
            return value != null 
                ? value.Cast<object>().ToArray() 
                : Enumerable.Empty<object>().ToArray();
        }

        /// <summary>
        /// Not an extension, so it does not compete with Enumerable.ElementAtOrDefault.
        /// </summary>
        public static T ElementAtOrDefault<T>(IEnumerable<T> value, int index) {
            // Passes default(T) as the fallback. On an int sequence, an out-of-range index
            // therefore returns 0, which looks the same as a stored 0.
            return ElementAtOrDefault(value, index, default(T));
        }

        /// <summary>
        /// Adds each item unless the collection already holds an equal one.
        /// </summary>
        public static void AddUnique<T>(this ICollection<T> value, IEnumerable<T> items) {
            // items is enumerated directly. Duplicates inside items are skipped too, because each
            // add is checked against the growing collection, so adding {1,1,2} to an empty list
            // gives {1,2}.
            foreach(var item in items) {
                value.AddUnique(item);
            }
        }

        /// <summary>
        /// Adds the item unless the collection already holds an equal one.
        /// </summary>
        public static void AddUnique<T>(this ICollection<T> value, T item) {
            if(!value.Contains(item)) {
                value.Add(item);
            }
        }

        /// <summary>
        /// HasIndex counts the whole sequence and ElementAt walks it again, so a lazy source is
        /// enumerated twice. A negative or too-large index returns defaultValue.
        /// </summary>
        public static T ElementAtOrDefault<T>(this IEnumerable<T> value, int index, T defaultValue) {
            return value.HasIndex(index) ? value.ElementAt(index) : defaultValue;
        }

        /// <summary>
        /// Looks only at the first element. If that element is null, defaultValue replaces it
        /// instead of moving on, so {null, "x"} yields defaultValue, not "x".
        /// </summary>
        public static T FirstOrDefault<T>(this IEnumerable<T> value, T defaultValue) {
            if(value == null)
                return defaultValue;
            foreach(T result in value)
                return result != null ? result : defaultValue;
            return defaultValue;
        }

        /// <summary>
        /// The first match ends the search. A matching null is returned as defaultValue rather than
        /// continuing to later matches.
        /// </summary>
        public static T FirstOrDefault<T>(this IEnumerable<T> value, Func<T, bool> predicate, T defaultValue) {
            if(value == null)
                return defaultValue;
            foreach(T result in value)
                if(predicate(result))
                    return result != null ? result : defaultValue;
            return defaultValue;
        }

        /// <summary>
        /// Walks the whole sequence and keeps the latest item. A null last item resets the result,
        /// so {"a", null} gives defaultValue, not "a".
        /// </summary>
        public static T LastOrDefault<T>(this IEnumerable<T> value, T defaultValue) {
            if(value == null)
                return defaultValue;
            T result = defaultValue;
            foreach(T item in value)
                result = item != null ? item : defaultValue;
            return result;
        }

        /// <summary>
        /// Only matching items overwrite result, and a null match is stored as defaultValue. The
        /// last match therefore decides the outcome.
        /// </summary>
        public static T LastOrDefault<T>(this IEnumerable<T> value, Func<T, bool> predicate, T defaultValue) {
            if(value == null)
                return defaultValue;
            T result = defaultValue;
            foreach(T item in value)
                if(predicate(item))
                    result = item != null ? item : defaultValue;
            return result;
        }

        public static IEnumerable<TTarget> ConvertAllTo<TTarget>(this IEnumerable value) {
            return value.ConvertAllTo(Reflector.GetDefaultValue<TTarget>());
        }

        public static IEnumerable<TTarget> ConvertAllTo<TTarget>(this IEnumerable value, TTarget defaultValue) {
            if(value != null) {
                foreach(object item in value) {
                    // A converted value is yielded only when non-null. For a value-type TTarget
                    // this check always passes, so every item is yielded.
                    TTarget convertedItem = item.ConvertTo(defaultValue);
                    if(convertedItem != null)
                        yield return convertedItem;
                }
            }
        }

        public static IEnumerable<object> ConvertAllToType(this IEnumerable value, Type type) {
            // A null source yields nothing; the source is enumerated only once.
            if(value != null) {
                foreach(object item in value) {
                    // Null conversion results are dropped, so the output can be shorter than the
                    // source.
                    object convertedItem = ConvertHelper.ConvertToType(item, type);
                    if(convertedItem != null)
                        yield return convertedItem;
                }
            }
        }

        /// <summary>
        /// Returns at the first element, so at most one item is pulled even from an endless
        /// sequence. A null element still counts as an item.
        /// </summary>
        public static bool HasItems(this IEnumerable source) {
            if(source != null) {
                foreach(object item in source) {
                    return true;
                }
            }
            return false;
        }

        public static bool HasNotItems(this IEnumerable source) {
            if(source != null) {
                foreach(object item in source) {
                    return false;
                }
            }
            return true;
        }

        public static bool HasIndex<T>(this IEnumerable<T> value, int index) {
            // Count() may enumerate a lazy source in full. Valid indexes are 0 up to count minus
            // one.
            return value != null && index >= 0 && index < value.Count();
        }

        public static bool HasCountOf<T>(this IEnumerable<T> value, int count) {
            // Take(count + 1) stops one item past the target, so an exact count is checked without
            // full enumeration. For example, with count 3 a 5-item source gives 4, not 3. With
            // int.MaxValue the addition wraps to a negative number, Take returns nothing, and the
            // result is false.
            return value != null && value.Take(count + 1).Count() == count;
        }

        /// <summary>
        /// OfType&lt;object&gt; drops null elements before the property lookup. The result is built
        /// eagerly as a List.
        /// </summary>
        public static IEnumerable<TResult> GetPropertyValues<TResult>(this IEnumerable value, string propertyName) {
            return value == null 
                ? Enumerable.Empty<TResult>() 
                : value.OfType<object>().ToList<object, TResult>(x => Reflector.GetPropertyValue<TResult>(x, propertyName));
        }

        public static IEnumerable<object> GetPropertyValues(this IEnumerable value, string propertyName) {
            return value == null 
                ? Enumerable.Empty<object>() 
                : value.OfType<object>().ToList<object, object>(x => Reflector.GetPropertyValue(x, propertyName));
        }

        /// <summary>
        /// Null items are removed first, and each remaining item goes through AsString and then
        /// Trim before joining.
        /// </summary>
        public static string JoinWith<T>(this IEnumerable<T> value, string separator = ",") {
            return value != null 
                ? string.Join(separator, value.IgnoreNull().Select(x => x.AsString().Trim())) 
                : string.Empty;
        }

        /// <summary>
        /// Null items are removed before selector runs. Null strings returned by selector are
        /// written by string.Join as empty text.
        /// </summary>
        public static string JoinWith<T>(this IEnumerable<T> value, Func<T, string> selector, string separator = ",") {
            return value != null 
                ? string.Join(separator, value.IgnoreNull().Select(selector)) 
                : string.Empty;
        }

        public static string JoinPropertyValues<T>(this IEnumerable<T> value, string propertyName, string separator = ",") {
            // The cast selects the non-generic GetPropertyValues, whose object results JoinWith
            // then stringifies and trims.
            return value != null 
                ? (value as IEnumerable).GetPropertyValues(propertyName).JoinWith(separator) 
                : string.Empty;
        }

        public static string JoinSuffix<T>(this IEnumerable<T> value, string suffix) {
            // Every item is followed by suffix, including the last one, so {a,b} with ";" gives
            // "a;b;".
            StringBuilder builder = new StringBuilder();
            IEnumerable<T> values = value.IgnoreNull();
            foreach(T item in values) {
                builder.Append(item);
                builder.Append(suffix);
            }
            return builder.ToString();
        }

        public static string JoinPrefix<T>(this IEnumerable<T> value, string prefix) {
            // prefix is placed before every item, so {a,b} with "-" gives "-a-b".
            StringBuilder builder = new StringBuilder();
            IEnumerable<T> values = value.IgnoreNull();
            foreach(T item in values) {
                builder.Append(prefix);
                builder.Append(item);
            }
            return builder.ToString();
        }

        public static string JoinQuotation<T>(this IEnumerable<T> value) {
            // The literal is one backslash character, which is placed before each item.
            return value.JoinPrefix("\\");
        }

        public static string Concat<T>(this IEnumerable<T> values) {
            // ToParams turns a null source into an empty array, so the result is then an empty
            // string.
            return String.Concat(values.ToParams());
        }

        public static void ForEach<T>(this IEnumerable<T> values, Action<T> action) {
            if(values != null) {
                foreach(T item in values) {
                    action(item);
                }
            }
        }

        /// <summary>
        /// index is zero-based and increases once for every item handed to action.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> values, Action<T, int> action) {
            if(values != null) {
                int index = 0;
                foreach(T item in values) {
                    action(item, index++);
                }
            }
        }

        /// <summary>
        /// page is 1-based: page 2 with pageSize 10 skips 10 items and takes the next 10. Page 0 or
        /// below gives a negative skip, which Skip treats as zero, so the first page comes back.
        /// </summary>
        public static IEnumerable<T> TakePage<T>(this IEnumerable<T> value, int page, int pageSize) {
            return value == null 
                ? Enumerable.Empty<T>() 
                : value.Skip((page - 1) * pageSize).Take(pageSize);
        }
    }
}
