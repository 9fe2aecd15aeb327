/*
 * Newtonsoft.Json converter that lets a property typed as a sequence of comment interfaces be
 * filled from JSON.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Social.Dto.Interfaces;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto.Converters
{
    public class ApiCommentConverter : JsonConverter
    {
        /// <summary>
        /// Matches only the exact interface sequence type, not list or array types.
        /// </summary>
        public override bool CanConvert( Type objectType ) => objectType == typeof( IEnumerable<IApiComment> );

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Always builds a new list of concrete comments, ignoring any existing value.
            return serializer.Deserialize<List<ApiComment>>( reader );
        }

        public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer )
        {
            serializer.Serialize( writer, value );
        }
    }
}
