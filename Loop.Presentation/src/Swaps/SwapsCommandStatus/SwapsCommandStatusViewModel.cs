using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsCommandStatus
{
    /// <summary>
    /// Tells the user that a swap command went through: a request sent to a candidate, or an
    /// action taken on a request with the person it concerns. From here the user goes on to the
    /// swaps summary, the swaps week (after sending) or the main menu.
    /// </summary>
    public class SwapsCommandStatusViewModel : BaseViewModel, ISwapsCommandStatusViewModel
    {
        private readonly ILocalizationService _localizationService;

        private string _message;
        private bool _isSwapCandidate;

        public SwapsCommandStatusViewModel(ICancellationTokenManager cancellationTokenManager,
            ISwapsCommandStatusPresenter presenter,
            ISwapsCommandStatusNavigator navigator,
            ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            _localizationService = localizationService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            NavigateToSwapsSummaryCommand = new AsyncCommand(Navigator.NavigateToSwapsSummaryAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
            NavigateToSwapsWeekCommand = new AsyncCommand(Navigator.NavigateToSwapsWeekPageAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
            NavigateToMoreMenuCommand = new AsyncCommand(Navigator.NavigateToMoreMenuPageAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public ISwapsCommandStatusPresenter Presenter { get; }

        public ISwapsCommandStatusNavigator Navigator { get; }

        public IAsyncCommand NavigateToSwapsSummaryCommand { get; }

        public IAsyncCommand NavigateToSwapsWeekCommand { get; }

        public IAsyncCommand NavigateToMoreMenuCommand { get; }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        /// <summary>
        /// True after sending a request, which is when going back to the swaps week makes sense.
        /// </summary>
        public bool IsSwapCandidate
        {
            get => _isSwapCandidate;
            set => SetProperty(ref _isSwapCandidate, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            CanNavigate = true;

            if (parameters.TryGetValue(NavigationParameterKeys.IsSwapCandidate, out bool isSwapCandidate) && isSwapCandidate)
            {
                IsSwapCandidate = true;
                Title = _localizationService.Translate("SentRequests");
                return;
            }

            parameters.TryGetValue(NavigationParameterKeys.SwapRequestAction, out string action);
            parameters.TryGetValue(NavigationParameterKeys.PersonName, out string personName);

            Title = action;
            Message = personName;
        }
    }
}
