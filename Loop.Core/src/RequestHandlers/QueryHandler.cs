/*
 * Runs data queries as delegates and wraps their outcome in QueryResult objects marked with where
 * the data came from. HandleRemoteQueryAsync checks connectivity and maps a fixed set of network,
 * API, cancellation, I/O and authorisation exceptions to messages; HandleLocalQueryAsync turns any
 * exception into a failed result. HandleAsync combines the two with the cache service: it may read
 * the cache first, falls back to the remote delegate, and stores a successful remote value under
 * the blob's key. FailedResult is the shared exit for every caught exception.
 */
namespace Loop.Core.RequestHandlers
{
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Loop.Core.Abstractions;
    using Loop.Core.Data.Cache;
    using Loop.Core.Exceptions;
    using Microsoft.Rest;

    public class QueryHandler: IQueryHandler
    {
        private readonly string _apiUnknownErrorMessage;
        private readonly IConnectivityService _connectivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Used only by HandleAsync for cache reads and writes.
        /// </summary>
        private readonly ICacheService _cacheService;

        public QueryHandler(IConnectivityService connectivityService, ICacheService cacheService, ILocalizationService localizationService)
        {
            _connectivityService = connectivityService;
            _cacheService = cacheService;
            _localizationService = localizationService;

            _apiUnknownErrorMessage = localizationService.Translate("RestApiUnknownErrorMessage");
        }
        
        /// <summary>
        /// Exceptions outside the caught types propagate to the caller unchanged.
        /// </summary>
        public async Task<QueryResult<T>> HandleRemoteQueryAsync<T>(Func<Task<T>> request)
        {
            QueryResult<T> result = new QueryResult<T>();
            
            try
            {
                // When offline the delegate is never invoked; the exception thrown here is caught
                // below and becomes the translated no-connection message.
                if (!_connectivityService.IsInternetAvailable)
                {
                    throw new NetworkUnavailableException();
                }

                var response = await request().ConfigureAwait(false);

                result.Data = response;
                // DataSource is set only on success; a failed result keeps whatever a new
                // QueryResult holds.
                result.DataSource = DataSource.Remote;
            }
            catch (InvalidCustomerException invalidCustomerException)
            {
                return FailedResult(result, "Invalid customer, must not be null!", invalidCustomerException);
            }
            catch (RestApiException restApiException)
            {
                var errorMessage = !string.IsNullOrWhiteSpace(restApiException.Content) ? restApiException.Message : _apiUnknownErrorMessage;

                return FailedResult(result, errorMessage, restApiException);
            }
            catch (HttpRequestException httpRequestException)
            {
                var errorMessage = !string.IsNullOrWhiteSpace(httpRequestException.Message) ? httpRequestException.Message : _apiUnknownErrorMessage;

                return FailedResult(result, errorMessage, httpRequestException);
            }
            catch (HttpOperationException httpOperationException)
            {
                var errorMessage = !string.IsNullOrWhiteSpace(httpOperationException.Message) ? httpOperationException.Message : _apiUnknownErrorMessage;

                return FailedResult(result, errorMessage, httpOperationException);
            }
            catch (TaskCanceledException cancelException)
            {
                return FailedResult(result, "A task was canceled!", cancelException);
            }
            catch (OperationCanceledException cancelException)
            {
                return FailedResult(result, "An operation was canceled!", cancelException);
            }
            catch (ObjectDisposedException objectDisposedException)
            {
                // Reported with the same text as a cancellation, not with the exception's own
                // message.
                return FailedResult(result, "An operation was canceled!", objectDisposedException);
            }
            catch (TimeoutException timeoutException)
            {
                return FailedResult(result, "Timed out", timeoutException);
            }
            catch (Exceptions.NetworkUnavailableException networkUnavailableException)
            {
                string errorMessage = _localizationService.Translate("NoInternetConnectionAvailableErrorMessage");
                
                return FailedResult(result, errorMessage, networkUnavailableException);
            }
            catch (IOException ioException)
            {
                // The I/O exception's own message is passed through untranslated.
                return FailedResult(result, ioException.Message, ioException);
            }
            catch (NotAuthorisedToAccessDataException notAuthorisedToAccessDataException)
            {
                // Authorisation failures get a translated message rather than the exception's
                // text.
                string errorMessage = _localizationService.Translate("NotAuthorisedToAccessDataMessage");
                
                return FailedResult(result, errorMessage, notAuthorisedToAccessDataException);
            }

            return result;
        }

        /// <summary>
        /// A null delegate returns null instead of a failed result.
        /// </summary>
        public async Task<QueryResult<T>> HandleLocalQueryAsync<T>(Func<Task<T>> request)
        {
            if (request == null)
            {
                return null;
            }

            var result = new QueryResult<T>();

            try
            {
                var response = await request().ConfigureAwait(false);

                result.Data = response;
                result.DataSource = DataSource.Local;
            }
            catch (TaskCanceledException cancelException)
            {
                return FailedResult(result, "A task was canceled!", cancelException);
            }
            catch (OperationCanceledException cancelException)
            {
                return FailedResult(result, "An operation was canceled", cancelException);
            }
            catch (Exception exception)
            {
                // Every other exception, including anything the cache service throws, becomes a
                // failed result, which lets HandleAsync fall through to the remote request instead
                // of throwing.
                return FailedResult(result, "Fatal database exception occured", exception);
            }
            
            return result;
        }

        /// <summary>
        /// When the local data source is preferred, checks the local cache for data and if available returns that data, else it requests data from the remote service end point
        /// For new cache data from remote service then updates the current local cache with that data
        /// If only valid local cache data must be returned, caller cache blob config param must have ForceGetExpiredCachedData parameter set to false
        /// </summary>
        /// <typeparam name="T">Data cache object type</typeparam>
        /// <param name="remoteDataRequest">Cached data not available or cache expired so request data from remote/online end point</param>
        /// <param name="cacheBlobConfig">Cache blob details if any</param>
        /// <param name="preferredDataSource">To determine which option of retrieving data to use for the preferred</param>
        /// <returns>QueryResult of type T</returns>
        public async Task<QueryResult<T>> HandleAsync<T>(Func<Task<T>> remoteDataRequest, CacheBlob cacheBlobConfig, DataSource preferredDataSource = DataSource.Remote)
        {
            if (remoteDataRequest == null)
            {
                throw new ArgumentNullException(nameof(remoteDataRequest), "A Task must be provided");
            }

            if (cacheBlobConfig == null)
            {
                throw new ArgumentNullException(nameof(cacheBlobConfig), "A object of type CacheBlob must be provided");
            }

            // default and Unknown both become Remote here. As a result, the offline clause in the
            // next condition can only match when Remote is itself the enum's default member; when
            // Remote is preferred and the device is online, the cache is never read.
            if (preferredDataSource == default || preferredDataSource == DataSource.Unknown)
            {
                preferredDataSource = DataSource.Remote;
            }

            if (preferredDataSource == DataSource.Local || (preferredDataSource == default && !_connectivityService.IsInternetAvailable))
            {
                var localQueryResult = await HandleLocalQueryAsync<T>(
                     async () =>
                     {
                         // This first attempt accepts only an entry the cache service returns as
                         // not expired; a miss, a null value or a cache error all move on to the
                         // next step.
                         return await _cacheService.GetNotExpiredAsync<T>(cacheBlobConfig.Key).ConfigureAwait(false);
                     }).ConfigureAwait(false);

                if (localQueryResult.IsSuccess && localQueryResult.Data != null)
                {
                    return localQueryResult;
                }

                // A second read through GetAsync happens only when the blob asks for it; if that
                // also yields nothing, the method goes on to the remote request.
                if (cacheBlobConfig.ForceGetExpiredCachedData)
                {
                    localQueryResult = await HandleLocalQueryAsync<T>(
                         async () =>
                         {
                             return await _cacheService.GetAsync<T>(cacheBlobConfig.Key).ConfigureAwait(false);
                         }).ConfigureAwait(false);

                    if (localQueryResult.IsSuccess && localQueryResult.Data != null)
                    {
                        return localQueryResult;
                    }
                }
            }

            // Reached when Remote is preferred or no usable cached value was found; a failed
            // remote result is returned as is, with no fallback to cached data.
            var remoteResult = await HandleRemoteQueryAsync<T>(
                 async () =>
                 {
                     return await remoteDataRequest.Invoke().ConfigureAwait(false);
                 }).ConfigureAwait(false);

            // Only a successful non-null remote value is cached, using the blob's expiration, ETag
            // and serializer settings. This call is outside any try, so an exception while storing
            // reaches the caller even though the data was fetched.
            if (remoteResult.IsSuccess && remoteResult.Data != null)
            {
                await _cacheService.AddAsync<T>(cacheBlobConfig.Key, remoteResult.Data, cacheBlobConfig.ExpirationTimeSpan, cacheBlobConfig.ETag, cacheBlobConfig.JsonSerializerSettings).ConfigureAwait(false);
            }

            return remoteResult;
        }

        /// <summary>
        /// Carries over the exception and the errors but never Data or DataSource, and unlike
        /// CommandHandler.FromResult it copies them whether or not the source succeeded.
        /// </summary>
        public QueryResult<TTo> FromResult<TFrom, TTo>(QueryResult<TFrom> result)
        {
            var queryResult = new QueryResult<TTo> { Exception = result.Exception };

            queryResult.AddErrorMessages(result.Errors);

            return queryResult;
        }
        
        public QueryResult<T> FromResult<T>(T data)
        {
            return new QueryResult<T>
            {
                Data = data
            };
        }

        /// <summary>
        /// Appends to the existing result rather than replacing it; Data and DataSource are left
        /// untouched.
        /// </summary>
        private static QueryResult<T> FailedResult<T>(QueryResult<T> result, string message, Exception exception)
        {
            if (result == null)
            {
                return new QueryResult<T>(message, exception);
            }

            result.AddErrorMessage(message);
            result.Exception = exception;
            
            return result;
        }
    }
}
