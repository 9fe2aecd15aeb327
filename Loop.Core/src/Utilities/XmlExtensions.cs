using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Loop.Core.Utilities
{
    /// <summary>
    /// Object to XML and back with the XmlSerializer, for values the API stores as XML text.
    /// </summary>
    public static class XmlExtensions
    {
        public static XDocument ConvertToXml<T>(this T value)
        {
            var document = new XDocument();
            using (var writer = document.CreateWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }

            return document;
        }

        /// <summary>
        /// Blank text gives default(T).
        /// </summary>
        public static T ConvertToObject<T>(this string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return default;
            }

            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
