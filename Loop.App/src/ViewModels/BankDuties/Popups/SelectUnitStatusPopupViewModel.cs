/*
 * Lets the user pick a new unit status for one unit preference in a popup and save it through the
 * bank duties service. OnNavigatedTo fills the status list and the preference from navigation
 * parameters. ChooseUnitStatusCommand moves the single selection between list items and enables
 * saving once it changes. Save reads the selected item, sends the update, then either returns with
 * a refresh request or opens an error popup, and finally resets the presenter; Cancel simply
 * navigates back.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.UnitPreferences;
using Loop.Core.Roster.Services;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Xamarin.Forms;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class SelectUnitStatusPopupViewModel : BasePopupViewModel, ISelectUnitStatusPopupViewModel,
        IViewModel<ISelectUnitStatusPopupPresenter, ISelectUnitStatusPopupNavigator>
    {
        public SelectUnitStatusPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            ISelectUnitStatusPopupPresenter presenter,
            ISelectUnitStatusPopupNavigator navigator,
            IBankDutiesService bankDutiesService,
            ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            // Tapped statuses arrive as UnitStatusModel and are handled by ChooseUnitStatus.
            ChooseUnitStatusCommand = new Command<UnitStatusModel>(ChooseUnitStatus);
            // Save stays disabled until a status other than the current one is chosen; only
            // ChooseUnitStatus sets it to true.
            IsSaveEnabled = false;

            _bankDutiesService = bankDutiesService;
            _localizationService = localizationService;

            // Hands presenter and navigator to the base popup view model after the properties
            // above are assigned.
            Setup(presenter, navigator);
        }

        #region Properties

        public ISelectUnitStatusPopupPresenter Presenter { get; }
        public ISelectUnitStatusPopupNavigator Navigator { get; }

        private ObservableRangeCollection<UnitStatusModel> _unitStatuses;
        public ObservableRangeCollection<UnitStatusModel> UnitStatuses
        {
            get => _unitStatuses;
            set => SetProperty(ref _unitStatuses, value);
        }

        private bool _isSaveEnabled;
        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set => SetProperty(ref _isSaveEnabled, value);
        }

        private string _organizationName;

        public string OrganizationName
        {
            get => _organizationName;
            set => SetProperty(ref _organizationName, value);
        }

        private UnitPreferenceModel _selectedUnitPreference;
        public UnitPreferenceModel SelectedUnitPreference
        {
            get => _selectedUnitPreference;
            set => SetProperty(ref _selectedUnitPreference, value);
        }

        private IAsyncCommand _cancelCommand;
        /// <summary>
        /// Created on first access and then reused; continueOnCapturedContext false lets the work
        /// after the await run off the UI thread.
        /// </summary>
        public IAsyncCommand CancelCommand => _cancelCommand ??
            (_cancelCommand = new AsyncCommand(async () => await Cancel(), canExecute: null, onException: null, continueOnCapturedContext: false));

        private IAsyncCommand _saveCommand;
        public IAsyncCommand SaveCommand => _saveCommand ??
            (_saveCommand = new AsyncCommand(async () => await Save(), canExecute: null, onException: null, continueOnCapturedContext: false));

        public Command ChooseUnitStatusCommand { get; }

        #endregion

        #region Methods

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Missing keys leave the current values untouched, so UnitStatuses may remain unset.
            if (parameters.TryGetValue(NavigationParameterKeys.UnitStatuses, out ObservableRangeCollection<UnitStatusModel> unitStatuses))
            {
                UnitStatuses = unitStatuses;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.SelectedUnitPreference, out UnitPreferenceModel selectedUnitPreference))
            {
                // The organization name is copied out for binding, while the whole preference is
                // kept for the ids that Save sends.
                OrganizationName = selectedUnitPreference.OrgUnitName;
                SelectedUnitPreference = selectedUnitPreference;
            }
        }

        private async Task Cancel()
        {
            await Navigator.GoBack();
        }

        private async Task Save()
        {
            // Takes the first item flagged IsSelected; ChooseUnitStatus keeps exactly one such
            // item when it swaps flags.
            var selectedUnitStatus = UnitStatuses.FirstOrDefault(x => x.IsSelected);

            // LockVersion is always sent as 0; the ids come from the preference received in
            // OnNavigatedTo.
            var response = await _bankDutiesService.UpdateUnitPreferences(new UpdateUnitPreferenceDto
            {
                UnitPreferenceType = selectedUnitStatus.UnitStatusType,
                OrgUnitID = SelectedUnitPreference.OrgUnitID,
                PersonID = SelectedUnitPreference.PersonID,
                UnitPreferenceID = SelectedUnitPreference.UnitPreferenceID,
                LockVersion = 0
            });

            // A null response counts as failure, the same as an unsuccessful one.
            if(response?.IsSuccess == true)
            {
                // Asks the previous page to refresh and passes ShouldNavigateBack false along with
                // the request.
                var parameters = new NavigationParameters
                {
                    {NavigationParameterKeys.NeedsRefresh, true},
                    {NavigationParameterKeys.ShouldNavigateBack, false}
                };

                await Navigator.GoBack(parameters);
            }
            else
            {
                // Shows the server errors, or a translated unknown-error message when the response
                // or its Errors is null, under a translated Violation title.
                await Navigator.NavigateToErrorPopupPage(response?.Errors ?? new[] { _localizationService.Translate("RestApiUnknownErrorMessage") }, _localizationService.Translate("Violation"));
            }

            // Runs after both branches, once the awaited navigation has completed.
            Presenter.SetDefaultState();
        }

        /// <summary>
        /// Tapping B while A is selected clears A, selects B and enables save; tapping the already
        /// selected status changes nothing.
        /// </summary>
        private void ChooseUnitStatus(UnitStatusModel unitStatus)
        {
            // CanNavigate is false while the two flags are swapped and is set back to true
            // afterwards.
            CanNavigate = false;

            var currentSelectedStatus = UnitStatuses.FirstOrDefault(status => status.IsSelected);

            // Items are compared by UnitStatusName rather than by reference, and the list is
            // expected to already hold a selected status.
            if (currentSelectedStatus.UnitStatusName != unitStatus.UnitStatusName)
            {
                currentSelectedStatus.IsSelected = false;
                unitStatus.IsSelected = true;
                IsSaveEnabled = true;
            }

            CanNavigate = true;
        }
        #endregion

        #region Dependencies
        private readonly IBankDutiesService _bankDutiesService;
        private readonly ILocalizationService _localizationService;
        #endregion
    }
}
