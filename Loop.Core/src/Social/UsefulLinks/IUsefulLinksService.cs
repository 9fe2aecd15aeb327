/*
 * Declares one query returning the customers' useful links as a list of CustomersUsefulLinksDto
 * inside a QueryResult.
 */
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.UsefulLinks
{
    public interface IUsefulLinksService
    {
        Task<QueryResult<List<CustomersUsefulLinksDto>>> GetUsefulLinksAsync(CancellationToken? cancellationToken = null);
    }
}
