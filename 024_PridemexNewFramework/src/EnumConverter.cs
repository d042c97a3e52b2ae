/*
 * Converts enums to and from JSON for Newtonsoft.Json. Writing emits an object with Key, Value and
 * Text, built from the enum through extension helpers and GetText. Reading uses only the integer
 * Key and maps it back through EnumHelper.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Pridemex.NewFramework
{
    public class EnumConverter<TEnum> : PridemexCreationConverter<TEnum> where TEnum : struct
    {
        public override bool CanConvert(System.Type objectType)
        {
            // Both checks must pass: the type must be an enum and, through the base test,
            // assignable to TEnum.
            return objectType.IsEnum && base.CanConvert(objectType);
        }
        protected override TEnum Create(System.Type objectType, JObject jObject)
        {
            // Only Key is read, so Value and Text in the input are ignored; an object without a
            // Key makes this line fail.
            int key = jObject["Key"].Value<int>();
            return EnumHelper.GetEnum<TEnum>(key);
        }
        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject jo = JObject.Load(reader);
            // Unlike the base ReadJson, no Populate step follows, because the enum is built from
            // Key alone.
            return Create(objectType, jo);
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var item = EnumHelper.GetEnum<TEnum>(value);
            var key = item.AsInt();
            var val = item.AsString();
            var txt = GetText(item);
            UDataItem u = new UDataItem { Key = key, Value = val, Text = txt };
            JObject jo = JObject.FromObject(u);
            jo.WriteTo(writer);
        }
        /// <summary>
        /// Override this to write display text other than the enum's description.
        /// </summary>
        public virtual string GetText(TEnum value)
        {
            return value.GetDescription();
        }
    }
}
