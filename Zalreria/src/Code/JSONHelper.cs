/*
 * Wraps Json.NET: SerializeJSON turns any object into JSON text, and DeserializeJSONArray reads a
 * JSON array back as strings.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Zalreria.Code
{
    public static class JSONHelper
    {
        public static string SerializeJSON(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static IEnumerable<string> DeserializeJSONArray(string json)
        {
            return JsonConvert.DeserializeObject<string[]>(json);
        }
    }
}
