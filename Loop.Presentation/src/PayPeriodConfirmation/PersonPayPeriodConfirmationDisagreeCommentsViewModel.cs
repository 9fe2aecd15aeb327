/*
 * Collects the comment for a disagreement with one pay period confirmation and sends it to the
 * confirmations service with IsAgreed set to false. The confirmation ID arrives as a navigation
 * parameter in OnNavigatedTo and has to be read before the disagree command runs. On success the
 * navigator goes back with ShouldRefresh true. On failure the service's errors are shown in the
 * common error popup and the page stays open.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// Disagreeing with a pay period takes a comment saying what is wrong; it is sent with the
    /// answer, and the roster page is told to go on when the answer is taken.
    /// </summary>
    public class PersonPayPeriodConfirmationDisagreeCommentsViewModel : BaseViewModel, IPersonPayPeriodConfirmationDisagreeCommentsViewModel
    {
        private readonly IPersonPayPeriodConfirmationsService _personPayPeriodConfirmationsService;
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// If the parameter is missing, TryGetValue leaves this null and it is sent to the service
        /// that way.
        /// </summary>
        private string _personPayPeriodConfirmationID;
        private string _comments;

        public PersonPayPeriodConfirmationDisagreeCommentsViewModel(ICancellationTokenManager cancellationTokenManager,
            IPersonPayPeriodConfirmationDisagreeCommentsPresenter presenter,
            IPersonPayPeriodConfirmationDisagreeCommentsNavigator navigator,
            IPersonPayPeriodConfirmationsService personPayPeriodConfirmationsService,
            ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            _personPayPeriodConfirmationsService = personPayPeriodConfirmationsService;
            _localizationService = localizationService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            CanNavigate = true;
            // Disagree needs both a free page and a non-blank comment, and it is re-evaluated
            // whenever either observed property changes.
            DisagreeCommand = new AsyncCommand(DisagreeAsync, () => CanNavigate && CanDisagree).ObservesProperty(() => CanNavigate).ObservesProperty(() => CanDisagree);
            CancelCommand = new AsyncCommand(() => Navigator.GoBack(false), () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IPersonPayPeriodConfirmationDisagreeCommentsPresenter Presenter { get; }

        public IPersonPayPeriodConfirmationDisagreeCommentsNavigator Navigator { get; }

        public IAsyncCommand DisagreeCommand { get; }

        public IAsyncCommand CancelCommand { get; }

        public string Comments
        {
            get => _comments;
            set
            {
                SetProperty(ref _comments, value);
                // CanDisagree is computed from Comments and has no setter, so its change is raised
                // here by hand; without this the disagree button would not react to typing.
                OnPropertyChanged(nameof(CanDisagree));
            }
        }

        /// <summary>
        /// A disagreement needs a comment that is more than white space.
        /// </summary>
        public bool CanDisagree => !string.IsNullOrWhiteSpace(Comments);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            parameters.TryGetValue(NavigationParameterKeys.PersonPayPeriodConfirmationID, out _personPayPeriodConfirmationID);
        }

        private async Task DisagreeAsync()
        {
            // CanNavigate goes false before the call, so disagree and cancel are both off while
            // saving. It comes back only after the navigation on either path has finished.
            CanNavigate = false;
            Presenter.SetSavingState();

            // The trimmed comment is sent, so leading and trailing white space never reaches the
            // service.
            var result = await _personPayPeriodConfirmationsService.AgreeDisagreePersonPayPeriodConfirmationAsync(new AgreeDisagreePersonPayPeriodConfirmationDto
            {
                PersonPayPeriodConfirmationID = _personPayPeriodConfirmationID,
                IsAgreed = false,
                Comments = Comments.Trim()
            });

            // The saving state ends before navigating, on both outcomes.
            Presenter.SetDefaultState();

            // A null result counts as a failure, the same as a result whose IsSuccess is false.
            if (result?.IsSuccess == true)
            {
                await Navigator.GoBack(true);
            }
            else
            {
                // The popup title is the translation of the Error key. The message list is null
                // when the service returned no result at all.
                await Navigator.NavigateToErrorPoPupPage(result?.Errors, _localizationService.Translate("Error"));
            }

            CanNavigate = true;
        }
    }
}
