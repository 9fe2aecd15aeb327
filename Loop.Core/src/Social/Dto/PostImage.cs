/*
 * Image sent with a new post: file name, path and raw bytes.
 */
using System.Text.Json.Serialization;

namespace Loop.Core.Social.Dto
{
    public class PostImage
    {
        public string ImageFile { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// Keeps the raw bytes out of System.Text.Json output.
        /// </summary>
        [JsonIgnore]
        public byte[] Bytes { get; set; }
    }
}
