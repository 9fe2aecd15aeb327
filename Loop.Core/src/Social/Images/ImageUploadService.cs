/*
 * Uploads an image by passing the image DTO to the image API client, with the call run through the
 * command handler, which produces the returned CommandResult.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Social.Images
{
    public class ImageUploadService : IImageUploadService
    {
        private readonly ICommandHandler _commandHandler;
        private readonly IImageApiClient _imageApiClient;

        public ImageUploadService(ICommandHandler commandHandler, IImageApiClient imageApiClient)
        {
            _commandHandler = commandHandler;
            _imageApiClient = imageApiClient;
        }

        public async Task<CommandResult> UploadImageAsync(ImageDto imageDto, CancellationToken? cancellationToken = null)
        {
            // The upload is passed as a delegate so that the command handler runs it; the
            // cancellation token is captured inside it.
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _imageApiClient.UploadImageAsync(imageDto, cancellationToken);
            }).ConfigureAwait(false);
        }
    }
}
