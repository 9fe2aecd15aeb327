using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu
{
    /// <summary>
    /// A screen where the user writes a report and sends it. An empty report is refused with the
    /// error popup, and with no internet the connection error popup says it can't be sent. A failed
    /// send shows the error popup with the service's message; a sent one shows the success popup,
    /// and the screen closes when that popup does.
    /// </summary>
    public abstract class BaseReportViewModel : BaseViewModel
    {
        public const int ReportMaxLength = 2000;

        private readonly IPopupNavigationService _popupNavigationService;
        private string _reportText;
        private bool _sent;
        private IAsyncCommand _reportCommand;

        protected BaseReportViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            CancellationTokenManager.AddCancellationToken(nameof(SendAsync));
        }

        public int MaxLength => ReportMaxLength;

        public string ReportText
        {
            get => _reportText;
            set => SetProperty(ref _reportText, value);
        }

        public IAsyncCommand ReportCommand => _reportCommand ??= new AsyncCommand(ReportAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Back from the success popup: the report is sent, so this screen closes too.
            if (_sent && parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await NavigateBackAsync();
            }
        }

        /// <summary>
        /// Sends the report text.
        /// </summary>
        protected abstract Task<CommandResult> SendAsync(string text);

        private async Task ReportAsync()
        {
            if (string.IsNullOrWhiteSpace(ReportText))
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup,
                    new NavigationParameters { { NavigationParameterKeys.Message, LocalizationService.Translate("ReportEmptyMessage") } });
                return;
            }

            if (!IsInternetConnected)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ConnectionErrorPopup);
                return;
            }

            IsBusy = true;
            var result = await SendAsync(ReportText.Trim());
            IsBusy = false;

            if (result.IsSuccess)
            {
                _sent = true;
                await _popupNavigationService.NavigateAsync(NavigationRoutes.SendReportSuccessPopup);
            }
            else
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup,
                    new NavigationParameters { { NavigationParameterKeys.Messages, result.Errors } });
            }
        }
    }
}
