/*
 * Plain result record that pairs a code and response text with page metadata and a validity flag.
 */
namespace Loop.Core.Premium.Dto.OpenGraph
{
    public class UrlMetadataResponse
    {
        public string Code { get; set; }

        public string Response { get; set; }

        public UrlMetadata Metadata { get; set; }

        public bool IsValid { get; set; }
    }
}
