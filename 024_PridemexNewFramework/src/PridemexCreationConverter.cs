/*
 * Base for Json.NET converters that let a subclass pick the concrete instance to build from the
 * loaded JSON before the serializer fills it in. Reading loads the whole object into a JObject,
 * passes it to Create, then populates the returned instance from a fresh reader over that same
 * JObject. Writing builds a JObject from the readable properties that Reflector reports.
 */
using System;

using Newtonsoft.Json;

using Newtonsoft.Json.Linq;

using System.Collections.Generic;



namespace Pridemex.NewFramework
{
    public abstract class PridemexCreationConverter<T> : JsonConverter
    {
        protected abstract T Create(System.Type objectType, JObject jObject);
        public override bool CanConvert(System.Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }
        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            JObject jo = JObject.Load(reader);
            T target = Create(objectType, jo);
            serializer.Populate(jo.CreateReader(), target);
            return target;
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            IEnumerable<System.Reflection.PropertyInfo> proInfos = Reflector.GetProperties(value);
            JObject jo = new JObject();
            foreach (System.Reflection.PropertyInfo proInfo in proInfos)
            {
                if (proInfo.CanRead)
                {
                    var proValue = Reflector.GetPropertyValue(value, proInfo.Name);
                    // Properties whose value is null are left out of the output instead of being
                    // written as JSON null.
                    if (proValue.IsNotNull())
                    {
                        jo.Add(proInfo.Name, JToken.FromObject(proValue, serializer));
                    }
                }
            }
            jo.WriteTo(writer);
        }
    }
}
