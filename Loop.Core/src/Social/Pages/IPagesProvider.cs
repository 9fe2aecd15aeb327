/*
 * Declares a paged list of pages: Initialize loads it, LoadMorePages fetches more while
 * HasMorePages holds, and items are read through Pages, Count or the indexer. Pages is also
 * settable.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages
{
    public interface IPagesProvider
    {
        List<UserPageSummary> Pages { get; set; }

        bool HasMorePages { get; }

        UserPageSummary this[int index] { get; }
        int Count { get; }

        Task Initialize(CancellationToken? cancellationToken = null);
        Task LoadMorePages(CancellationToken? cancellationToken = null);
    }
}
