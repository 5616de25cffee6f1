// Replacement for the SimpleJson library: JsonObject is a string-to-object dictionary, JsonArray a list,
// and SimpleJson.SerializeObject/DeserializeObject are done by System.Text.Json. Parsed numbers come back
// as long when whole and double otherwise, objects as JsonObject and arrays as JsonArray.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SimpleJson
{
    public class JsonObject : Dictionary<string, object>
    {
        public JsonObject() { }
        public override string ToString() => SimpleJson.SerializeObject(this);
    }

    public class JsonArray : List<object>
    {
        public JsonArray() { }
        public override string ToString() => SimpleJson.SerializeObject(this);
    }

    public static class SimpleJson
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            ReferenceHandler = ReferenceHandler.IgnoreCycles,
            IncludeFields = true,
            Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        public static string SerializeObject(object json) => JsonSerializer.Serialize(json, options);

        public static object DeserializeObject(string json)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            return Convert(doc.RootElement);
        }

        /// <summary>
        /// The parse result is only cast, so T must already be its shape (JsonObject, JsonArray,
        /// string, long, double or bool), unlike SimpleJson, which maps the parse onto T through
        /// its serializer strategy.
        /// </summary>
        public static T DeserializeObject<T>(string json) => (T)DeserializeObject(json);

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var o = new JsonObject();
                    foreach (JsonProperty p in e.EnumerateObject()) o[p.Name] = Convert(p.Value);
                    return o;
                case JsonValueKind.Array:
                    var a = new JsonArray();
                    a.AddRange(e.EnumerateArray().Select(Convert));
                    return a;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
