/*
 * Sends image data of any type T as a PUT to the "Images/Put" route through the base client's
 * PutAsync, after asking for JSON responses on the injected HttpClient.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Notifications;

namespace Loop.Core.Http.Clients.Images
{
    public class ImageApiClient : BaseApiClient, IImageApiClient
    {
        public ImageApiClient(HttpClient httpClient) : base(httpClient)
        {
            // The null-conditional skips this header when HttpClient is null.
            HttpClient?.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task UploadImageAsync<T>(T data, CancellationToken? cancellationToken = null)
        {
            await PutAsync<T>("Images/Put", data, cancellationToken);
        }
    }
}
