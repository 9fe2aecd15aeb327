/*
 * Backs the page for adding or editing an overtime entry on a timesheet duty. OnNavigatedTo
 * receives the rate and reason lists, any rate or reason just picked in a picker popup, and an
 * existing overtime when editing. The rate and reason ids decide whether the add button is enabled
 * and which colour it shows. AddOvertime fills in the edited overtime, or a new one, from the
 * page's current values and hands it back through the navigator.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Utilities;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using TimeSpan = System.TimeSpan;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertime
{
    public class AddOvertimeViewModel : BaseViewModel, IAddOvertimeViewModel
    {
        private TimeSpan _restTime;
        private string _overtimeRateId;
        private string _overtimeReasonId;
        private IList<OvertimeRate> _overtimeRates;
        private IList<OvertimeReason> _overtimeReasons;
        private string _overtimeRateName;
        private string _overtimeReasonName;
        private OvertimeModel _overtime;

        private readonly IRosterCommonMapper _rosterCommonMapper;

        public AddOvertimeViewModel(
            IRosterCommonMapper rosterCommonMapper,
            ICancellationTokenManager cancellationTokenManager,
            IAddOvertimePresenter presenter, IAddOvertimeNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            _rosterCommonMapper = rosterCommonMapper;

            Setup(presenter, navigator);

            AddOvertimeCommand = new AsyncCommand(AddOvertime, () => CanAddOvertime);
            CancelCommand = new AsyncCommand(Cancel);
            ShowRatesCommand = new AsyncCommand(ShowRatesAsync);
            ShowReasonsCommand = new AsyncCommand(ShowReasonsAsync);
        }

        public TimeSpan RestTime
        {
            get { return _restTime; }
            set { SetProperty(ref _restTime, value); }
        }

        /// <summary>
        /// CanAddOvertime and AddButtonColor are computed from this id. The view is told they
        /// changed so it can re-enable or recolour the add button.
        /// </summary>
        public string OvertimeRateId
        {
            get { return _overtimeRateId; }
            set
            {
                SetProperty(ref _overtimeRateId, value);
                RaisePropertyChanged(nameof(CanAddOvertime));
                RaisePropertyChanged(nameof(AddButtonColor));
            }
        }

        public string OvertimeRateName
        {
            get { return _overtimeRateName; }
            set
            {
                SetProperty(ref _overtimeRateName, value);
            }
        }

        public string OvertimeReasonId
        {
            get { return _overtimeReasonId; }
            set
            {
                SetProperty(ref _overtimeReasonId, value);
                RaisePropertyChanged(nameof(CanAddOvertime));
                RaisePropertyChanged(nameof(AddButtonColor));
            }
        }

        /// <summary>
        /// Both colours are looked up by key in the application's resources. If a key is missing,
        /// the indexer throws.
        /// </summary>
        public Xamarin.Forms.Color AddButtonColor
        {
            get
            {
                if (CanAddOvertime)
                {
                    return (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["IconPurple"];
                }
                else
                {
                    return (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["DisabledButtonGreyColor"];
                }
            }
        }

        /// <summary>
        /// Only a null id blocks adding. An empty string still counts as selected.
        /// </summary>
        public bool CanAddOvertime => (OvertimeReasonId != null && OvertimeRateId != null);

        public string OvertimeReasonName
        {
            get { return _overtimeReasonName; }
            set
            {
                SetProperty(ref _overtimeReasonName, value);
            }
        }

        public OvertimeModel Overtime
        {
            get { return _overtime; }
            set { SetProperty(ref _overtime, value); }
        }

        public IAsyncCommand AddOvertimeCommand { get; }
        public IAsyncCommand CancelCommand { get; }
        public IAsyncCommand ShowReasonsCommand { get; }
        public IAsyncCommand ShowRatesCommand { get; }
        public IAddOvertimePresenter Presenter { get; }
        public IAddOvertimeNavigator Navigator { get; }

        /// <summary>
        /// Nothing here checks the navigation mode. When a picker popup returns with only a rate or
        /// only a reason, that one selection is updated and everything else stays as it was.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Get Data
            if (parameters.TryGetValue(NavigationParameterKeys.OvertimeRates, out IList<OvertimeRate> overtimeRates))
            {
                _overtimeRates = overtimeRates;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.OvertimeReasons, out IList<OvertimeReason> overtimeReasons))
            {
                _overtimeReasons = overtimeReasons;
            }

            // Get Selected Overtime Rate And Reason
            if (parameters.TryGetValue(NavigationParameterKeys.OvertimeRate, out OvertimeRate rate))
            {
                // The id is kept as a string, the same form used by OvertimeModel.RateId when
                // editing.
                OvertimeRateId = rate.Id.ToString();
                OvertimeRateName = rate.Title;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.OvertimeReason, out OvertimeReason reason))
            {
                OvertimeReasonId = reason.Id.ToString();
                OvertimeReasonName = reason.Name;
            }

            // On Edit
            if (parameters.TryGetValue(NavigationParameterKeys.EditOvertime, out OvertimeModel overtime))
            {
                if (overtime != null)
                {
                    Overtime = overtime;
                    // The stored duration string is converted back into the TimeSpan that the page
                    // edits.
                    RestTime = DateTimeHelpers.ConvertDurationToTimeSpan(overtime.Duration);
                    OvertimeReasonId = overtime.ReasonId;
                    OvertimeReasonName = overtime.ReasonName;
                    OvertimeRateId = overtime.RateId;
                    OvertimeRateName = overtime.Rate;
                }
            }
        }

        private async Task Cancel()
        {
            await Navigator.GoBack(false).ConfigureAwait(false);
        }

        public async Task AddOvertime()
        {
            // When editing, the received overtime object is changed in place, so the caller gets
            // the same instance back. Otherwise a new one is created.
            if (Overtime == null)
            {
                Overtime = new OvertimeModel();
            }

            // Example: a RestTime of 1 hour 30 minutes gives totalminutes 90, which the mapper
            // formats for display. Duration is set to "90", taken from the unrounded TotalMinutes,
            // while the formatted text uses the truncated integer.
            int totalminutes = (int)RestTime.TotalMinutes;
            string duration = _rosterCommonMapper.FormatTimeDuration(totalminutes);

            Overtime.Duration = RestTime.TotalMinutes.ToString();
            Overtime.DurationString = duration;

            // Values For Comparison
            Overtime.Rate = _overtimeRateName;
            Overtime.ReasonName = _overtimeReasonName;
            // Id's For Db Update
            Overtime.RateId = _overtimeRateId;
            Overtime.ReasonId = _overtimeReasonId;

            await Navigator.NavigateBack(Overtime);
        }

        private async Task ShowRatesAsync()
        {
            // If no rate list arrived in OnNavigatedTo, null is passed to the popup.
            await Navigator.NavigateToRatesPopupPage(_overtimeRates);
        }

        private async Task ShowReasonsAsync()
        {
            // If no reason list arrived in OnNavigatedTo, null is passed to the popup.
            await Navigator.NavigateToReasonsPopupPage(_overtimeReasons);
        }
    }
}
