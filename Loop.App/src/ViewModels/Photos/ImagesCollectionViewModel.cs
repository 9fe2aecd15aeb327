/*
 * Shows a paged grid of images for either a page or a group, chosen by navigation parameters, and
 * lets the user re-sort it through a popup or open one image in the viewer. On first navigation it
 * stores the ids, builds a provider for the chosen source, loads the header, then fetches the
 * first batch. Later batches reuse the same provider and use the number of images already held as
 * the starting point. When navigation returns with a sort label, it marks that sort option on the
 * provider, empties the list and loads it again from the start. Page or group mode is kept in
 * `_isPageScreen`.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;
using Loop.Core.Social.Pages.Attachments.Images;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Core.Social.Groups.Attachments.Images;
using Loop.Core.Social.Pages.PageTimeline;
using Loop.Core.Social.Groups;

namespace Loop.App.ViewModels.Photos
{
    public class ImagesCollectionViewModel : BaseCollectionViewModel
    {
        /// <summary>
        /// Set only from the ShowPageImages parameter; while it is false, every load, sort and
        /// popup call goes to the group provider.
        /// </summary>
        private bool _isPageScreen;
        private int _pageId;
        private int _groupId;

        private string _header;
        private string _photosCount;
        private ObservableRangeCollection<PostedImage> _photos;

        private IAsyncCommand<PostedImage> _selectPhotoCommand;
        private IAsyncCommand _showSortPopupCommand;
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Starts as the injected instance and is replaced by a factory-built one bound to
        /// `_pageId` when the page info loads.
        /// </summary>
        private IPageImagesProvider _pageImagesProvider;
        private IGroupImagesProvider _groupImagesProvider;
        private readonly IPageProvider _pageProvider;
        private readonly IGroupProvider _groupProvider;
        private readonly IPageImagesProviderFactory _pageImagesProviderFactory;
        private readonly IGroupImagesProviderFactory _groupImagesProviderFactory;

        public ImagesCollectionViewModel(
            INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPageImagesProvider pageImagesProvider,
            IGroupImagesProvider groupImagesProvider,
            IPopupNavigationService popupNavigationService,
            IPageImagesProviderFactory pageImagesProviderFactory,
            IGroupImagesProviderFactory groupImagesProviderFactory,
            IPageProvider pageProvider,
            IGroupProvider groupProvider)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _pageImagesProvider = pageImagesProvider;
            _groupImagesProvider = groupImagesProvider;
            _pageImagesProviderFactory = pageImagesProviderFactory;
            _groupImagesProviderFactory = groupImagesProviderFactory;
            _pageProvider = pageProvider;
            _groupProvider = groupProvider;

            // The tokens are registered under the method names, and each loader later asks for its
            // token by the same `nameof`, so renaming a method changes both together.
            CancellationTokenManager.AddCancellationTokens(
                nameof(LoadPageInfo),
                nameof(LoadGroupInfo),
                nameof(LoadPageImages),
                nameof(LoadGroupImages));

            this.Photos = new ObservableRangeCollection<PostedImage>();
        }

        public string PhotosCount
        {
            get => _photosCount;
            set => SetProperty(ref _photosCount, value);
        }

        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public ObservableRangeCollection<PostedImage> Photos
        {
            get => _photos;
            set => SetProperty(ref _photos, value);
        }
        /// <summary>
        /// Enabled only when nothing is loading, navigation is allowed and the device is online;
        /// the observed properties make the command re-check this whenever any of them changes.
        /// </summary>
        public IAsyncCommand ShowSortPopupCommand =>
               _showSortPopupCommand ??= new AsyncCommand(async () => await this.ShowSortPopupAsync(), () => !this.IsBusy && this.CanNavigate && this.IsInternetConnected).
                   ObservesProperty(() => IsBusy)
                   .ObservesProperty(() => CanNavigate)
                   .ObservesProperty(() => IsInternetConnected);
        /// <summary>
        /// Enabled only while CanNavigate is true, so a second tap is ignored while the sort popup
        /// has navigation blocked.
        /// </summary>
        public IAsyncCommand<PostedImage> SelectPhotoCommand =>
            _selectPhotoCommand ??= new AsyncCommand<PostedImage>(this.SelectPhoto, photo => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // A New navigation mode means a fresh arrival; any other mode, such as coming back
            // from the sort popup, takes the else branch.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.TryGetValue(NavigationParameterKeys.SelectedPageId, out int selectedPageId))
                {
                    this._pageId = selectedPageId;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedGroupId, out int selectedGroupId))
                {
                    this._groupId = selectedGroupId;
                }

                // If this key is absent, neither info loader runs, `_isPageScreen` stays false,
                // and loading goes through the group provider that was injected rather than one
                // built for `_groupId`.
                if (parameters.TryGetValue(NavigationParameterKeys.ShowPageImages, out bool isPagesScreen))
                {
                    _isPageScreen = isPagesScreen;
                    if (isPagesScreen)
                    {
                        Title = LocalizationService.Translate("ImagesCollectionTitle");
                        // Must finish before GetItemsAsync below, because it swaps in the provider
                        // bound to the page id that the image load then uses.
                        await LoadPageInfo();
                    }
                    else
                    {
                        Title = LocalizationService.Translate("GroupImages");
                        await LoadGroupInfo();
                    }
                }

                await GetItemsAsync();
            }
            else
            {
                // return from popup
                if (parameters.TryGetValue(NavigationParameterKeys.ItemId, out string itemId))
                {
                    if (_isPageScreen)
                    {
                        if (_pageImagesProvider?.SortOptions is not null)
                        {
                            var previousSelectedOption = _pageImagesProvider.SortOptions.FirstOrDefault(mn => mn.Selected);

                            if (previousSelectedOption is not null)
                            {
                                previousSelectedOption.Selected = false;
                            }

                            // Options are matched by Label against the returned ItemId; if none
                            // matches, the old selection is still cleared and the provider is not
                            // re-sorted.
                            var option = _pageImagesProvider.SortOptions.FirstOrDefault(mn => mn.Label == itemId);

                            if (option is not null)
                            {
                                option.Selected = true;
                                _pageImagesProvider.SortBy(option);

                            }

                        }
                    }
                    else
                    {
                        var previousSelectedOption = _groupImagesProvider.SortOptions.FirstOrDefault(mn => mn.Selected);

                        if (previousSelectedOption is not null)
                        {
                            previousSelectedOption.Selected = false;
                        }

                        var option = _groupImagesProvider.SortOptions.FirstOrDefault(mn => mn.Label == itemId);

                        if (option is not null)
                        {
                            option.Selected = true;
                            _groupImagesProvider.SortBy(option);
                        }
                    }

                    // Clearing is required because the loaders use `Photos.Count` as the starting
                    // point; without it the re-sorted query would start at the old count and its
                    // results would be appended under the old order.
                    Photos.Clear();
                    await this.GetItemsAsync();
                }
            }
        }


        /// <summary>
        /// The refresh flag is ignored here; when offline nothing is fetched and the list is left
        /// as it is.
        /// </summary>
        protected override async Task GetItemsAsync(bool refresh = false)
        {
            if (IsInternetConnected)
            {
                if (_isPageScreen)
                {
                    await LoadPageImages();
                }
                else
                {
                    await LoadGroupImages();
                }
            }
        }
        private async Task LoadPageInfo()
        {
            if (IsInternetConnected)
            {
                // A new provider is built on every call, so any sort selection made on the
                // previous provider does not carry over.
                _pageImagesProvider = _pageImagesProviderFactory.Create(_pageId);
                await _pageProvider.Initialize(_pageId, false, null, GetCancellationToken(nameof(LoadPageInfo)));
                this.Header = _pageProvider.PageName;
                // Emptied here rather than filled; it stays blank in both page and group modes.
                PhotosCount = "";
            }

        }
        private async Task LoadGroupInfo()
        {
            if (IsInternetConnected)
            {
                _groupImagesProvider = _groupImagesProviderFactory.Create(_groupId);
                // The header is set only when initialization reports success and a summary exists;
                // otherwise it keeps its previous value.
                var isInitialized = await _groupProvider.Initialize(_groupId, GetCancellationToken(nameof(LoadGroupInfo)));

                if (isInitialized && _groupProvider.GroupSummary is not null)
                {
                    Header = _groupProvider.GroupSummary.Name;
                }

                PhotosCount = "";
            }
        }

        /// <summary>
        /// Appends the next batch. For example, with 30 images shown, the provider receives 30, and
        /// its items are added after the existing ones.
        /// </summary>
        private async Task LoadPageImages()
        {
            // The finally block clears IsBusy even if the fetch throws or is cancelled, so the
            // sort command becomes usable again.
            IsBusy = true;
            try
            {
                var result = await _pageImagesProvider.GetImages(Photos.Count, GetCancellationToken(nameof(LoadPageImages)));

                Photos.AddRange(result.Items, NotifyCollectionChangedAction.Add);

                // Set to 1 while the provider reports more results and to -1 once it reports none.
                RemainingItemsThreshold = result.CanFetchMore ? 1 : -1;
            }
            finally
            {
                IsBusy = false;
            }
        }
        private async Task LoadGroupImages()
        {
            IsBusy = true;

            try
            {
                var result = await _groupImagesProvider.GetImages(Photos.Count, GetCancellationToken(nameof(LoadGroupImages)));

                Photos.AddRange(result.Items, NotifyCollectionChangedAction.Add);

                RemainingItemsThreshold = result.CanFetchMore ? 1 : -1;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Passes the single image under the Image key, which ImagesViewerViewModel reads as a
        /// one-item list, so the viewer opens with swiping off.
        /// </summary>
        private async Task SelectPhoto(PostedImage cell)
        {
            NavigationParameters parameters = new NavigationParameters
            {
                {NavigationParameterKeys.Image, new MediaAsset { Uri = new System.Uri(cell.Url) } }
            };

            await NavigateAsync(NavigationRoutes.ImagesViewer, parameters, allowRepeat: true);
        }

        private async Task ShowSortPopupAsync()
        {
            // Navigation stays blocked while the popup is being shown, which also disables
            // SelectPhotoCommand and this command.
            CanNavigate = false;

            // The popup receives a new list, but it holds the provider's own option objects.
            var imageOptions = _isPageScreen ? _pageImagesProvider.SortOptions.ToList() : _groupImagesProvider.SortOptions.ToList();

            var parameters = new NavigationParameters
            {
                {
                    NavigationParameterKeys.SortOptions, imageOptions
                }
            };

            await _popupNavigationService.NavigateAsync(NavigationRoutes.SortImagePopup, parameters);

            CanNavigate = true;
        }
    }
}
