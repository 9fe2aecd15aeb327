using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Mvvm
{
    /// <summary>
    /// The base of the app's popups: the popup stack, translations, busy state and the cancel
    /// command that closes the popup.
    /// </summary>
    public abstract class BasePopupViewModel : BindableBase, INavigationAware
    {
        private bool _isBusy;
        private bool _canNavigate = true;
        private IAsyncCommand _cancelCommand;
        private IAsyncCommand<INavigationParameters> _confirmCommand;

        protected BasePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
        {
            PopupNavigationService = popupNavigationService;
            LocalizationService = localizationService;
        }

        protected IPopupNavigationService PopupNavigationService { get; }

        protected ILocalizationService LocalizationService { get; }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        /// <summary>
        /// False while the popup is closing or opening another, so a second tap does nothing.
        /// </summary>
        public bool CanNavigate
        {
            get => _canNavigate;
            set => SetProperty(ref _canNavigate, value);
        }

        public IAsyncCommand CancelCommand => _cancelCommand ??= new AsyncCommand(CloseAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Accepts what the popup asks; the popup's view model says what that does.
        /// </summary>
        public IAsyncCommand<INavigationParameters> ConfirmCommand => _confirmCommand ??= new AsyncCommand<INavigationParameters>(ConfirmAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Closes the popup, handing the parameters to the page below.
        /// </summary>
        protected virtual Task ConfirmAsync(INavigationParameters navigationParameters) => CloseAsync(navigationParameters);

        /// <summary>
        /// Closes this popup, handing the parameters to the page below.
        /// </summary>
        protected async Task CloseAsync(INavigationParameters parameters)
        {
            CanNavigate = false;
            try
            {
                await PopupNavigationService.GoBackAsync(parameters);
            }
            finally
            {
                CanNavigate = true;
            }
        }

        private Task CloseAsync() => CloseAsync(null);
    }
}
