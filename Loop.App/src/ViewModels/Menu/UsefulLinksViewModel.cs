/*
 * Loads the link groups only when the screen is first pushed, and keeps them when the screen is
 * returned to. Each group with at least one link becomes a GroupedUsefulLink named after its
 * organisation. Groups whose link list is null or empty are dropped, so a result made only of such
 * groups shows the empty state.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.MoreMenu;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.UsefulLinks;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu
{
    /// <summary>
    /// The useful links of the user's organisations, one group per organisation; a tapped link opens
    /// in the browser.
    /// </summary>
    public class UsefulLinksViewModel : BaseCollectionViewModel
    {
        private readonly IUsefulLinksService _usefulLinksService;
        private readonly IBrowserService _browserService;
        private IAsyncCommand<UsefulLinkDto> _openLinkCommand;

        public UsefulLinksViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUsefulLinksService usefulLinksService,
            IBrowserService browserService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _usefulLinksService = usefulLinksService;
            _browserService = browserService;
            Title = localizationService.Translate("UsefulLinks");
        }

        public ObservableRangeCollection<GroupedUsefulLink> Links { get; } = new ObservableRangeCollection<GroupedUsefulLink>();

        /// <summary>
        /// Cannot run for a null link or for one whose Url is null, empty or whitespace.
        /// </summary>
        public IAsyncCommand<UsefulLinkDto> OpenLinkCommand => _openLinkCommand ??= new AsyncCommand<UsefulLinkDto>(
            link => _browserService.OpenAsync(link.Url), link => !string.IsNullOrWhiteSpace(link?.Url));

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // A return from the browser or another screen keeps the current list.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await GetItemsAsync(true);
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            var result = await _usefulLinksService.GetUsefulLinksAsync(GetCancellationToken(nameof(GetItemsAsync)));
            // On failure or null data the previous list stays as it was, but IsEmpty is still
            // recomputed below.
            if (result.IsSuccess && result.Data != null)
            {
                // For two organisations with 3 and 0 links, only one group, holding 3 links, is
                // shown.
                Links.ReplaceRange(result.Data
                    .Where(x => x.Links?.Any() == true)
                    .Select(x => new GroupedUsefulLink(x.CustomerName, x.Links.ToList())));
            }

            // Reflects the list as it stands after the call, whether or not the call succeeded.
            IsEmpty = !Links.Any();
            IsBusy = false;
        }
    }
}
