/*
 * Lists the pages of one customer through the admin panel service, twenty per request, instead of
 * the pages service the base class holds. The customer id given to Initialize is stored and reused
 * by LoadMorePages, which passes the current Count as the offset and appends. Both calls send an
 * empty string as the fourth argument.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AdminPanel;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages
{
    public class ModeratorPagesProvider : PagesProvider, IModeratorPagesProvider
    {
        public const int NumberOfPagesToFetch = 20;

        private IAdminPanelService _adminPanelService;
        private int _customerId = 0;
        public ModeratorPagesProvider(IPagesService pagesService, IAdminPanelService adminPanelService) : base(pagesService)
        {
            _adminPanelService = adminPanelService;
        }

        public override async Task Initialize(CancellationToken? cancellationToken = null)
        {
            // The parameterless form asks for customer id 0.
            await Initialize(0, cancellationToken);
        }

        public async Task Initialize(int customerId, CancellationToken? cancellationToken = null)
        {
            _customerId = customerId;
            // Clearing first makes Count 0, so the request starts at offset zero. Because the base
            // Initialize returns early on failure, a failed request leaves this empty list rather
            // than the pages loaded before.
            Pages = new List<UserPageSummary>();
            var pagesResult =
                await _adminPanelService.GetPagesForCustomerAsync(_customerId, Count, NumberOfPagesToFetch, string.Empty, cancellationToken)
                    .ConfigureAwait(false);
            Initialize(pagesResult);
        }

        public override async Task LoadMorePages(CancellationToken? cancellationToken = null)
        {
            var pagesResult =
                await _adminPanelService.GetPagesForCustomerAsync(_customerId, Count, NumberOfPagesToFetch, string.Empty, cancellationToken)
                  .ConfigureAwait(false);
            LoadMorePages(pagesResult);
        }
    }
}
