using System;
using Newtonsoft.Json;

namespace MobileAPI.CyrodorPlayerService
{
    /// <summary>
    /// Reads and writes values of type T with the serializer's own settings; a JSON null reads as
    /// null.
    /// </summary>
    public class CyrodorJsonConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.TokenType == JsonToken.Null ? null : (object)serializer.Deserialize<T>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value, typeof(T));
        }
    }
}
