/*
 * Contract that runs remote or local query delegates into QueryResult values; HandleAsync also
 * takes a cache blob configuration and a preferred source, which defaults to Remote.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Data.Cache;

namespace Loop.Core.RequestHandlers
{
    public interface IQueryHandler
    {
        Task<QueryResult<T>> HandleRemoteQueryAsync<T>(Func<Task<T>> request);
        Task<QueryResult<T>> HandleLocalQueryAsync<T>(Func<Task<T>> request);
        Task<QueryResult<T>> HandleAsync<T>(Func<Task<T>> remoteDataRequest, CacheBlob cacheBlobConfig, DataSource preferredDataSource = DataSource.Remote);
        QueryResult<TTo> FromResult<TFrom, TTo>(QueryResult<TFrom> result);
        QueryResult<T> FromResult<T>(T data);
    }
}
