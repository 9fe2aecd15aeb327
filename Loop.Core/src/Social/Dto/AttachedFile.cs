/*
 * A file attached to a post, given by its name and a download URL.
 */
using Loop.Core.Social.Dto.Interfaces;

namespace Loop.Core.Social.Dto
{
    public class AttachedFile : IAttachedFile
    {
        public string Filename { get; set; }
        public string DownloadURL { get; set; }
    }
}
