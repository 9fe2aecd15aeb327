/*
 * Newtonsoft.Json converter that reads an interface-typed connection sequence as a list of
 * concrete connections and writes it back through the serializer.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Social.Dto.Interfaces;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto.Converters
{
    public class ApiConnectionConverter : JsonConverter
    {
        /// <summary>
        /// Matches only the exact interface sequence type.
        /// </summary>
        public override bool CanConvert(Type objectType) => objectType == typeof(IEnumerable<IApiConnection>);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Ignores objectType and existingValue and always returns a new list.
            return serializer.Deserialize<List<ApiConnection>>(reader);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (serializer == null)
                throw new ArgumentNullException(nameof(serializer));

            serializer.Serialize(writer, value);
        }
    }
}
