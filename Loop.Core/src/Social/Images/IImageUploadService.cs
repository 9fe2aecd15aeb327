using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Images
{
    /// <summary>
    /// The destination comes from the ImageDto.
    /// </summary>
    public interface IImageUploadService
    {
        /// <summary>
        /// Uploads an image to a specified destination.
        /// </summary>
        Task<CommandResult> UploadImageAsync(ImageDto imageDto, CancellationToken? cancellationToken = null);
    }
}
