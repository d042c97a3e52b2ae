/*
 * Wraps Newtonsoft.Json with static and extension forms; each extension method forwards to its
 * static one. Null input serializes to an empty string, and null or empty JSON deserializes to
 * null.
 */
using Newtonsoft.Json;

namespace Pridemex.NewFramework
{
    public static class JsonHelper
    {
        /// <summary>
        /// item.JsonSerialize()
        /// </summary>
        /// <param name="item">item</param>
        /// <returns></returns>
        public static string JsonSerialize(this object item)
        {
            return Serialize(item);
        }
        /// <summary>
        /// JsonHelper.Serialize(item)
        /// </summary>
        /// <param name="item">item</param>
        /// <returns></returns>
        public static string Serialize(object item)
        {
            string result = string.Empty;
            // A null item gives "" rather than the JSON literal "null".
            if (item.IsNotNull())
            {
                // ReferenceLoopHandling.Ignore skips a property that would loop back to an object
                // already being written, instead of throwing.
                result = JsonConvert.SerializeObject(item, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
            return result;
        }

        /// <summary>
        /// jsonString.JsonDeserialize&lt;MyClass&gt;()
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T JsonDeserialize<T>(this string json) where T : class
        {
            // The class constraint lets the empty-input case return null.
            return Deserialize<T>(json);
        }
        /// <summary>
        /// jsonString.JsonDeserialize(type)
        /// </summary>
        /// <param name="json"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object JsonDeserialize(this string json, System.Type type)
        {
            return Deserialize(json, type);
        }
        /// <summary>
        /// JsonHelper.Deserialize&lt;MyClass&gt;()
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string json) where T : class
        {
            T result = null;
            // Empty input returns null instead of letting Newtonsoft throw.
            if (json.IsNotEmpty())
            {
                result = JsonConvert.DeserializeObject<T>(json, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            }
            return result;
        }
        /// <summary>
        /// JsonHelper.Deserialize
        /// </summary>
        /// <param name="json"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object Deserialize(string json, System.Type type)
        {
            object result = null;
            if (json.IsNotEmpty())
            {
                // Unlike the generic form, no settings are passed, so Newtonsoft defaults apply.
                result = JsonConvert.DeserializeObject(json, type);
            }
            return result;
        }
    }
}
