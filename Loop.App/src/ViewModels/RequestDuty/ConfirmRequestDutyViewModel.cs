/*
 * Shows the details of one available duty so the user can confirm a request for it, then submits
 * that request. On a new navigation it reads the customer, roster information, duty and date from
 * the navigation parameters and fills the bindable properties from them and from the request-duty
 * service. The request command builds a confirmation model from the edited times, note and
 * priority flag. It hands that model to the service to build and submit the command, then opens a
 * success or failure popup. Both commands are disabled while the view model is busy or navigating.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Xamarin.Forms;
using Loop.Core.RequestHandlers;

namespace Loop.App.ViewModels.RequestDuty
{
	public class ConfirmRequestDutyViewModel : BaseViewModel
    {
        /// <summary>
        /// The four fields below are filled only from the navigation parameters and are read by
        /// both initialization and submission.
        /// </summary>
        private Customer _customer;
        private RequestDutyRosterInformation _requestDutyRosterInformation;
        private AvailableDutyModel _availableDuty;
        private DateTime _date;

        private bool _canEditRequestTimes;
        private string _dutyName;
        private string _dutyDate;
        private TimeSpan _startTime;
        private TimeSpan _endTime;
        private string _note;
        private bool _isPriorityRequestVisible;
        private bool _isPriorityRequest;
        private bool _canStartAndEndTimesBeEdited;

        private IAsyncCommand _requestCommand;
        private IAsyncCommand _cancelCommand;

        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IRequestDutyService _requestDutyService;

        public ConfirmRequestDutyViewModel(
            INavigationService navigationService, 
            ILocalizationService localizationService, 
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IRequestDutyService requestDutyService) 
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _requestDutyService = requestDutyService;

            // These names must match the keys later passed to GetCancellationToken in
            // InitializeAsync and RequestAsync.
            CancellationTokenManager.AddCancellationTokens("InitializeAsync", "RequestAsync");
        }

        public bool CanEditRequestTimes
        {
            get => _canEditRequestTimes;
            set => SetProperty(ref _canEditRequestTimes, value);
        }

        public string DutyName
        {
            get => _dutyName;
            set => SetProperty(ref _dutyName, value);
        }

        public string DutyDate
        {
            get => _dutyDate;
            set => SetProperty(ref _dutyDate, value);
        }

        public TimeSpan StartTime
        {
            get => _startTime;
            set => SetProperty(ref _startTime, value);
        }

        public TimeSpan EndTime
        {
            get => _endTime;
            set => SetProperty(ref _endTime, value);
        }

        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        public bool IsPriorityRequestVisible
        {
            get => _isPriorityRequestVisible;
            set => SetProperty(ref _isPriorityRequestVisible, value);
        }

        public bool IsPriorityRequest
        {
            get => _isPriorityRequest;
            set => SetProperty(ref _isPriorityRequest, value);
        }

        /// <summary>
        /// Set from the duty's AllowRequestsOverRosterDemand. It is separate from
        /// CanEditRequestTimes, which comes from the service per customer.
        /// </summary>
        public bool CanStartAndEndTimesBeEdited 
        { 
            get => _canStartAndEndTimesBeEdited;
            set => SetProperty(ref _canStartAndEndTimesBeEdited, value);
        }

        /// <summary>
        /// A plain auto-property with no change notification, so a binding sees only the value
        /// present when it is first read.
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// Created on first access and cached. It is enabled only while CanNavigate is true and
        /// IsBusy is false, and is re-evaluated whenever either property changes.
        /// </summary>
        public IAsyncCommand RequestCommand => _requestCommand
            ?? (_requestCommand = new AsyncCommand(async () => await RequestAsync(), () => CanNavigate && !IsBusy)
                .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy));

        public IAsyncCommand CancelCommand => _cancelCommand
            ?? (_cancelCommand = new AsyncCommand(async () => await CancelAsync(), () => CanNavigate && !IsBusy)
                .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy));

        /// <summary>
        /// Fields are loaded only on a new navigation; returning to this page in any other mode
        /// navigates straight back instead.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _customer = parameters.GetValue<Customer>(NavigationParameterKeys.SelectedCustomer);
                _requestDutyRosterInformation = parameters.GetValue<RequestDutyRosterInformation>(NavigationParameterKeys.RequestDutyRosterPeriodInformation);
                _availableDuty = parameters.GetValue<AvailableDutyModel>(NavigationParameterKeys.DutyModel);
                _date = parameters.GetValue<DateTime>(NavigationParameterKeys.DatePeriod);

                await InitializeAsync();
                // Chosen after initialization because it depends on CanStartAndEndTimesBeEdited,
                // which InitializeAsync sets.
                TextColor = CanStartAndEndTimesBeEdited ? (Color)Application.Current.Resources["BlackColor"] : (Color)Application.Current.Resources["LightGreyColor"];
            }
            else
            {
                await NavigateBackAsync(parameters);
            }
        }

        private async Task InitializeAsync()
        {
            IsBusy = true;
            CanEditRequestTimes = await _requestDutyService.CanEditRequestTimesAsync(
                _customer, GetCancellationToken("InitializeAsync"));
            // Prefers the long shift name and falls back to the short one when the long name is
            // null.
            DutyName = _availableDuty?.ShiftLongName ?? _availableDuty?.ShiftShortName;
            // Formats as the full weekday name, two-digit day, full month name and four-digit
            // year, using the current culture.
            DutyDate = _date.ToString("dddd, dd MMMM yyyy");

            // With no duty, both times default to the same value, which gives a zero-length
            // window. A planned time that is not in a valid time format makes TimeSpan.Parse
            // throw.
            StartTime = TimeSpan.Parse(_availableDuty?.PlannedStart ?? "07:00");
            EndTime = TimeSpan.Parse(_availableDuty?.PlannedEnd ?? "07:00");
            // The toggle appears only when the customer's feature flag is enabled and the service
            // also allows it.
            IsPriorityRequestVisible = _customer.AppFeatures.SubmitPriorityRequest.IsEnabled 
                && _requestDutyService.CanShowPriorityRequestToggle(_customer);
            
            CanStartAndEndTimesBeEdited = _availableDuty.AllowRequestsOverRosterDemand;
            IsBusy = false;
        }

        private async Task RequestAsync()
        {
            // Setting IsBusy disables both commands until the popup navigation below has finished.
            IsBusy = true;
            
            // Captures the possibly edited times and note from the bound properties.
            var confirmRequestDutyModel = new ConfirmRequestDutyModel
            {
                Date = _date,
                StartTime = StartTime,
                EndTime = EndTime,
                Note = Note,
                IsPriority = _isPriorityRequest
            };

            var requestDutyCommand = _requestDutyService.BuildRequestDutyCommand(confirmRequestDutyModel, _availableDuty, _requestDutyRosterInformation);

            var result = await _requestDutyService.SubmitDutyRequestAsync(_customer, requestDutyCommand, GetCancellationToken("RequestAsync"));
            
            // On failure, the result's errors are passed to the failure popup under the Messages
            // key.
            if (result.IsSuccess)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.RequestDutySuccessPopup);
            }
            else
            {
                var parameters = new NavigationParameters 
                {
                    { NavigationParameterKeys.Messages, result.Errors }
                };
                await _popupNavigationService.NavigateAsync(NavigationRoutes.RequestDutyFailedPopup, parameters);
            }

            IsBusy = false;
        }

        private async Task CancelAsync()
        {
            // Clearing CanNavigate disables both commands, so a repeated tap cannot start a second
            // back navigation.
            CanNavigate = false;
            // Leaves this page and the one before it in a single navigation.
            await NavigationService.NavigateAsync(NavigationRoutes.GoBackTwoPages);
            CanNavigate = true;
        }
    }
}
