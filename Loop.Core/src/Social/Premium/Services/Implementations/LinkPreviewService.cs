using System;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.Premium.Models;
using Loop.Core.RequestHandlers;

namespace Loop.Core.Social.Premium.Services.Implementations
{
    /// <summary>
    /// Link previews from the premium API's page metadata.
    /// </summary>
    public class LinkPreviewService : ILinkPreviewService
    {
        private readonly IPremiumApiClient _premiumApiClient;
        private readonly IQueryHandler _queryHandler;

        public LinkPreviewService(IPremiumApiClient premiumApiClient, IQueryHandler queryHandler)
        {
            _premiumApiClient = premiumApiClient;
            _queryHandler = queryHandler;
        }

        /// <summary>
        /// True for an absolute http or https address.
        /// </summary>
        public bool HasValidUrl(string url)
        {
            return Uri.TryCreate(url?.Trim(), UriKind.Absolute, out var uri)
                   && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// The preview is loaded even when the server finds no metadata; IsValid tells whether it
        /// has any.
        /// </summary>
        public async Task<QueryResult<LinkPreviewModel>> GetLinkPreview(string url, CancellationToken? cancellationToken)
        {
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var response = await _premiumApiClient.GetUrlMetadata(url, cancellationToken).ConfigureAwait(false);
                var metadata = response?.Metadata;

                return new LinkPreviewModel
                {
                    IsLoaded = true,
                    IsValid = response?.IsValid == true && metadata != null,
                    Title = metadata?.Title,
                    Url = string.IsNullOrWhiteSpace(metadata?.Url) ? url : metadata.Url,
                    Description = metadata?.Description,
                    ImageUrl = metadata?.ImageUrl
                };
            }).ConfigureAwait(false);
        }
    }
}
