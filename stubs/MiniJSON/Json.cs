// Stand-in for the MiniJSON library (not the library itself), handing on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>
        /// Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long, double, bool or null;
        /// null for text that is not JSON.
        /// </summary>
        public static object Deserialize(string json)
        {
            try
            {
                using (var document = JsonDocument.Parse(json))
                {
                    return Value(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Value(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value));
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(Value).ToList();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.TryGetInt64(out var number) ? number : (object)element.GetDouble();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return element.GetBoolean();
                default:
                    return null;
            }
        }
    }
}
