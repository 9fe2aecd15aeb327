using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Loop.Core.Utilities
{
    /// <summary>
    /// Extension methods for Stream objects
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Deserialize a JSON string into an object.
        /// </summary>
        /// <typeparam name="T">Type of expected return object</typeparam>
        /// <param name="stream">Stream to be deserialized</param>
        /// <param name="converter">JSON Converter</param>
        /// <returns></returns>
        public static T DeserializeJsonFromStream<T>(this Stream stream, JsonConverter converter = null)
        {
            // A null or unreadable stream yields default(T) rather than throwing.
            if (stream == null || !stream.CanRead)
                return default(T);

            // Disposing these readers also disposes the caller's stream.
            using (var sr = new StreamReader(stream))
            using (var jtr = new JsonTextReader(sr))
            {
                var js = new JsonSerializer();
                // With a converter, the whole stream is read into a string first. The
                // JsonTextReader is then left unused.
                if (converter != null)
                {
                    var obj = JsonConvert.DeserializeObject<T>(sr.ReadToEnd(), converter);
                    return obj;
                }

                var searchResult = js.Deserialize<T>(jtr);
                return searchResult;
            }
        }

        /// <summary>
        /// Takes a stream and converts it to a string using utf-8 encoding.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static async Task<string> StreamToStringAsync(this Stream stream)
        {
            // Stays null for a null stream, so callers must tell null apart from an empty body.
            string content = null;

            if (stream != null)
                using (var sr = new StreamReader(stream))
                    content = await sr.ReadToEndAsync().ConfigureAwait(false);

            return content;
        }
    }
}
