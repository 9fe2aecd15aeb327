/*
 * A file attachment as a file name plus its download URL.
 */
namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IAttachedFile
    {
        string Filename { get; set; }
        string DownloadURL { get; set; }
    }

}
