/*
 * Declares a synchronous URL check and an async fetch of a LinkPreviewModel for a URL.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Premium.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Premium.Services
{
    public interface ILinkPreviewService
    {
        bool HasValidUrl(string url);
        /// <summary>
        /// The token has no default here, so callers must pass one, even null.
        /// </summary>
        Task<QueryResult<LinkPreviewModel>> GetLinkPreview(string url, CancellationToken? cancellationToken);
    }
}
