/*
 * Base API client plus a generic async image upload that accepts any payload type.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Http
{
    public interface IImageApiClient : IBaseApiClient
    {
        Task UploadImageAsync<T>(T data, CancellationToken? cancellationToken = null);
    }
}
