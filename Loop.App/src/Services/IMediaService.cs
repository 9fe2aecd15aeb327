/*
 * Declares paged media loading. ProvideImagesAsync takes skip and take counts and an optional
 * nullable cancellation token that defaults to null. IsLoading, CanLoadMore and an asset-loaded
 * event report progress to callers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Media;

namespace Loop.App.Services
{
    public interface IMediaService
    {
        event EventHandler<MediaEventArgs> OnMediaAssetLoaded;

        bool IsLoading { get; }

        bool CanLoadMore { get; }

        Task<IList<MediaAsset>> ProvideImagesAsync(int skip, int take, CancellationToken? token = null);
    }
}
