/*
 * Shows the duties of one pay period for one posting at a time, lets the user move between
 * postings, and then lets them agree or disagree. On a new navigation, OnNavigatedTo loads the
 * selected customer, reads the period, confirmation ID and postings from the parameters, and shows
 * posting 0. On a return, it turns an agreed or disagreed answer into navigation to the pay period
 * list. Every posting change goes through ShowPostingAsync, which clamps the index, raises the
 * posting properties and reloads the roster. GetRosterAsync drives the presenter's loading,
 * default, empty and error states.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// The roster of one pay period, one posting at a time. The posting tapped in the list comes
    /// first; the user steps through the others with back and next, and can agree or disagree
    /// once the last one has been reviewed. Historical periods are shown only.
    /// </summary>
    public class PersonPayPeriodConfirmationsRosterViewModel : BaseViewModel, IPersonPayPeriodConfirmationsRosterViewModel
    {
        private readonly IPersonPayPeriodConfirmationsService _personPayPeriodConfirmationsService;
        private readonly ICustomerService _customerService;
        private readonly ILocalizationService _localizationService;

        private Customer _customer;
        private DateTime _startDate;
        private DateTime _endDate;
        private string _personPayPeriodConfirmationID;
        /// <summary>
        /// Starts empty, so the index-based properties give null names and an empty posting before
        /// the first arrival. Each item is the work contract name, the posting title and the
        /// posting ID.
        /// </summary>
        private List<Tuple<string, string, int>> _postings = new List<Tuple<string, string, int>>();
        /// <summary>
        /// Index into _postings, kept between 0 and Count - 1 by ShowPostingAsync, or at 0 when the
        /// list is empty.
        /// </summary>
        private int _postingIndex;
        private ObservableCollection<GroupedDutyModel> _groupedDuties;
        private bool _canAgreeOrDisagree;
        private bool _isLoading;

        public PersonPayPeriodConfirmationsRosterViewModel(ICancellationTokenManager cancellationTokenManager,
            IPersonPayPeriodConfirmationsRosterPresenter presenter,
            IPersonPayPeriodConfirmationsRosterNavigator navigator,
            IPersonPayPeriodConfirmationsService personPayPeriodConfirmationsService,
            ICustomerService customerService,
            ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            _personPayPeriodConfirmationsService = personPayPeriodConfirmationsService;
            _customerService = customerService;
            _localizationService = localizationService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            CancelCommand = new AsyncCommand(Navigator.GoBack, () => CanNavigate).ObservesProperty(() => CanNavigate);
            // The page disables back on the first posting and next on the last.
            BackCommand = new AsyncCommand(() => ShowPostingAsync(_postingIndex - 1));
            NextCommand = new AsyncCommand(() => ShowPostingAsync(_postingIndex + 1));
            // Agree and disagree enable only on the last posting, so the user steps through every
            // posting before answering. Agree also passes the customer loaded on the first
            // arrival.
            AgreeCommand = new AsyncCommand(() => Navigator.NavigateToAgreePopupPage(_personPayPeriodConfirmationID, _customer), () => CanNavigate && IsLastPosting).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsLastPosting);
            DisagreeCommand = new AsyncCommand(() => Navigator.NavigateToDisagreePage(_personPayPeriodConfirmationID), () => CanNavigate && IsLastPosting).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsLastPosting);
        }

        public IPersonPayPeriodConfirmationsRosterPresenter Presenter { get; }

        public IPersonPayPeriodConfirmationsRosterNavigator Navigator { get; }

        public IAsyncCommand CancelCommand { get; }

        public IAsyncCommand BackCommand { get; }

        public IAsyncCommand NextCommand { get; }

        public IAsyncCommand AgreeCommand { get; }

        public IAsyncCommand DisagreeCommand { get; }

        public string WorkContractName => CurrentPosting?.Item1;

        public string PostingTitle => CurrentPosting?.Item2;

        public string StartEndDateTime => $"{_startDate:dd MMM yyyy} - {_endDate:dd MMM yyyy}";

        /// <summary>
        /// One-based counter: index 1 of three postings shows 2/3.
        /// </summary>
        public string ReviewingPostings => $"{_postingIndex + 1}/{_postings.Count}";

        public bool IsFirstPosting => _postingIndex == 0;

        /// <summary>
        /// Uses &gt;= so that a single posting counts as the last, and so does an empty list, where
        /// Count - 1 is -1.
        /// </summary>
        public bool IsLastPosting => _postingIndex >= _postings.Count - 1;

        public ObservableCollection<GroupedDutyModel> GroupedDuties
        {
            get => _groupedDuties;
            set => SetProperty(ref _groupedDuties, value);
        }

        public bool CanAgreeOrDisagree
        {
            get => _canAgreeOrDisagree;
            set => SetProperty(ref _canAgreeOrDisagree, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// Null when the list is empty or the index is out of range, which GetRosterAsync turns
        /// into the empty state.
        /// </summary>
        private Tuple<string, string, int> CurrentPosting => _postings.ElementAtOrDefault(_postingIndex);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Parameters are read only on a new navigation. A return to this page keeps the fields
            // already loaded and only looks for the answer flags.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // The customer is fetched first because the roster service call and the agree
                // popup both take it.
                _customer = await _customerService.GetSelectedCustomerAsync();

                parameters.TryGetValue(NavigationParameterKeys.StartDate, out _startDate);
                parameters.TryGetValue(NavigationParameterKeys.EndDate, out _endDate);
                parameters.TryGetValue(NavigationParameterKeys.PersonPayPeriodConfirmationID, out _personPayPeriodConfirmationID);
                parameters.TryGetValue(NavigationParameterKeys.IsNavigatedFromHistoricalTab, out bool isNavigatedFromHistoricalTab);
                // A missing flag reads as false, so the period can then be answered.
                CanAgreeOrDisagree = !isNavigatedFromHistoricalTab;

                // The list puts the tapped posting first; without the map only that posting shows.
                if (parameters.TryGetValue(NavigationParameterKeys.WorkContractsByPosting, out Dictionary<string, Tuple<string, string, int>> workContractsByPosting) && workContractsByPosting.Any())
                {
                    // The postings follow the order in which the dictionary gives its values; its
                    // keys are not used.
                    _postings = workContractsByPosting.Values.ToList();
                }
                else
                {
                    _postings = new List<Tuple<string, string, int>>
                    {
                        Tuple.Create(parameters.GetValue<string>(NavigationParameterKeys.WorkContractName),
                            parameters.GetValue<string>(NavigationParameterKeys.SelectedPostingTitle),
                            parameters.GetValue<int>(NavigationParameterKeys.SelectedPostingId))
                    };
                }

                // The dates are written straight into fields, so their display property is raised
                // here; ShowPostingAsync raises the posting properties.
                OnPropertyChanged(nameof(StartEndDateTime));
                await ShowPostingAsync(0);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.IsAgreed, out bool isAgreed) && isAgreed)
            {
                // Coming back from the agree popup with IsAgreed true goes to the pay period list
                // with the translated Agree message.
                await Navigator.NavigateToSuccessPopupPage(_localizationService.Translate("Agree"), _localizationService.Translate("AgreeToPayPeriod"), _personPayPeriodConfirmationID);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.ShouldRefresh, out bool disagreed) && disagreed)
            {
                // ShouldRefresh true comes from the disagree page after a saved disagreement. The
                // title uses the same AgreeToPayPeriod key as the agree case.
                await Navigator.NavigateToSuccessPopupPage(_localizationService.Translate("Disagree"), _localizationService.Translate("AgreeToPayPeriod"), _personPayPeriodConfirmationID);
            }

            // CanNavigate turns on at the end of every arrival, so on a new navigation the
            // commands that observe it enable only after the customer and postings are in place.
            CanNavigate = true;
        }

        public override async Task RefreshAsync()
        {
            // Reloads the roster for the current posting only; the index does not change.
            IsRefreshing = true;
            await GetRosterAsync();
            IsRefreshing = false;
        }

        private async Task ShowPostingAsync(int index)
        {
            // With three postings, index -1 becomes 0 and index 3 becomes 2. With no postings,
            // Math.Min gives -1 and Math.Max lifts it back to 0.
            _postingIndex = Math.Max(0, Math.Min(index, _postings.Count - 1));

            // These properties are computed from the index and have no setters, so each one is
            // raised by hand on every move.
            OnPropertyChanged(nameof(WorkContractName));
            OnPropertyChanged(nameof(PostingTitle));
            OnPropertyChanged(nameof(ReviewingPostings));
            OnPropertyChanged(nameof(IsFirstPosting));
            OnPropertyChanged(nameof(IsLastPosting));

            await GetRosterAsync();
        }

        private async Task GetRosterAsync()
        {
            // Returns before the loading state is set, so IsLoading stays false when there is no
            // posting to show.
            if (CurrentPosting == null)
            {
                Presenter.SetEmptyState();
                return;
            }

            IsLoading = true;
            Presenter.SetLoadingState();

            try
            {
                // Item3 is the posting ID; the period dates and the customer come from the first
                // arrival.
                var groupedDuties = await _personPayPeriodConfirmationsService.GetPersonPayPeriodConfirmationsRosterItems(CurrentPosting.Item3, _startDate, _endDate, _customer);
                // A null result is shown as an empty list in the default state, not as an error.
                GroupedDuties = new ObservableCollection<GroupedDutyModel>(groupedDuties ?? new List<GroupedDutyModel>());
                Presenter.SetDefaultState();
            }
            catch (Exception)
            {
                // The service reads the roster result without checking it, so a failed load throws.
                GroupedDuties = new ObservableCollection<GroupedDutyModel>();
                Presenter.SetErrorState();
            }

            // Cleared after both the success path and the error path.
            IsLoading = false;
        }
    }
}
