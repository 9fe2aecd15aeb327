/*
 * OnNavigatedTo fills the rate and reason lists and the reasons flag from the caller, and can
 * prefill everything from an entry being edited. Popup picks come back through the same method.
 * The Rate, Reason, Units and Hours setters raise CanAddAllowance, which gates the add command.
 * AddAllowanceAsync checks the amount against the rate's bounds, then writes every field of the
 * entry and returns it. The rate's IsEnteredInUnits decides whether Units or Hours is the amount
 * used.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using TimeSpan = System.TimeSpan;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowance
{
    /// <summary>
    /// Adds or edits one allowance of a duty: a rate, a reason where the organisation asks for
    /// one, and the amount, in units or in hours as the rate says. The amount must lie within the
    /// rate's bounds; otherwise the user is told the bounds and stays here. The finished entry
    /// goes back to the edit duty screen.
    /// </summary>
    public class AddAllowanceViewModel : BaseViewModel, IAddAllowanceViewModel
    {
        private readonly IRosterCommonMapper _rosterCommonMapper;
        private readonly ILocalizationService _localizationService;

        private IList<AllowanceRate> _allowanceRates;
        private IList<AllowanceReason> _allowanceReasons;
        private AllowanceRate _rate;
        private AllowanceReason _reason;
        private AllowanceModel _allowance;
        private bool _areReasonsVisible;
        private decimal? _units;
        private TimeSpan _hours;

        public AddAllowanceViewModel(
            IRosterCommonMapper rosterCommonMapper,
            ILocalizationService localizationService,
            ICancellationTokenManager cancellationTokenManager,
            IAddAllowancePresenter presenter,
            IAddAllowanceNavigator navigator) : base(cancellationTokenManager)
        {
            _rosterCommonMapper = rosterCommonMapper;
            _localizationService = localizationService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            // AreReasonsVisible is observed as well, because CanAddAllowance depends on it but the
            // AreReasonsVisible setter does not raise CanAddAllowance.
            AddAllowanceCommand = new AsyncCommand(AddAllowanceAsync, () => CanAddAllowance).ObservesProperty(() => CanAddAllowance).ObservesProperty(() => AreReasonsVisible);
            // Leaves without an entry and without asking the edit screen to refresh.
            CancelCommand = new AsyncCommand(() => Navigator.GoBack(false));
            // The popups show the lists received on arrival; if none arrived, null is passed.
            ShowRatesCommand = new AsyncCommand(() => Navigator.NavigateToRatesPopupPage(_allowanceRates));
            ShowReasonsCommand = new AsyncCommand(() => Navigator.NavigateToReasonsPopupPage(_allowanceReasons));
        }

        public IAddAllowancePresenter Presenter { get; }
        public IAddAllowanceNavigator Navigator { get; }

        public IAsyncCommand AddAllowanceCommand { get; }
        public IAsyncCommand CancelCommand { get; }
        public IAsyncCommand ShowRatesCommand { get; }
        public IAsyncCommand ShowReasonsCommand { get; }

        public AllowanceRate Rate
        {
            get => _rate;
            set
            {
                SetProperty(ref _rate, value);
                // A new rate can switch the input between units and hours, and with it the amount
                // CanAddAllowance checks.
                OnPropertyChanged(nameof(IsEnteredInUnits));
                OnPropertyChanged(nameof(CanAddAllowance));
            }
        }

        public AllowanceReason Reason
        {
            get => _reason;
            set
            {
                SetProperty(ref _reason, value);
                OnPropertyChanged(nameof(CanAddAllowance));
            }
        }

        public bool AreReasonsVisible
        {
            get => _areReasonsVisible;
            set => SetProperty(ref _areReasonsVisible, value);
        }

        /// <summary>
        /// Without a rate, the amount is taken in hours.
        /// </summary>
        public bool IsEnteredInUnits => Rate?.IsEnteredInUnits == true;

        public decimal? Units
        {
            get => _units;
            set
            {
                SetProperty(ref _units, value);
                OnPropertyChanged(nameof(CanAddAllowance));
            }
        }

        public TimeSpan Hours
        {
            get => _hours;
            set
            {
                SetProperty(ref _hours, value);
                OnPropertyChanged(nameof(CanAddAllowance));
            }
        }

        /// <summary>
        /// A rate, a reason when reasons are asked for, and an amount above zero.
        /// </summary>
        public bool CanAddAllowance => Rate != null
            && (Reason != null || !AreReasonsVisible)
            && (IsEnteredInUnits ? Units > 0 : Hours > TimeSpan.Zero);

        /// <summary>
        /// Called on arrival and on return from a popup, so each block only overwrites what its
        /// parameter carries. An entry being edited is applied first, and a rate or reason picked
        /// afterwards replaces its own.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.AllowanceRates, out IList<AllowanceRate> rates))
            {
                _allowanceRates = rates;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.AllowanceReasons, out IList<AllowanceReason> reasons))
            {
                _allowanceReasons = reasons;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.AreAllowanceReasonsVisible, out bool areReasonsVisible))
            {
                AreReasonsVisible = areReasonsVisible;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.EditAllowance, out AllowanceModel allowance) && allowance != null)
            {
                _allowance = allowance;
                // The rate is rebuilt from the entry's stored bounds, so the bounds check works
                // even if the rate list was never opened.
                Rate = new AllowanceRate
                {
                    Id = allowance.WorkRateID,
                    Code = allowance.Rate,
                    IsEnteredInUnits = allowance.IsWorkRateEnteredInUnits,
                    MinUnits = allowance.AllowanceMinUnits,
                    MaxUnits = allowance.AllowanceMaxUnits,
                    MinHours = allowance.AllowanceMinHours,
                    MaxHours = allowance.AllowanceMaxHours
                };
                // A reason is set only when the entry has a reason id.
                Reason = allowance.ReasonID.HasValue ? new AllowanceReason { Id = allowance.ReasonID.Value, Name = allowance.ReasonName } : null;
                Units = allowance.Units;
                // Duration holds whole minutes as text, so "90" gives 1:30. Text that does not
                // parse gives zero, which keeps the command disabled in hours mode until hours are
                // entered.
                Hours = int.TryParse(allowance.Duration, out var minutes) ? TimeSpan.FromMinutes(minutes) : TimeSpan.Zero;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.AllowanceRate, out AllowanceRate rate))
            {
                Rate = rate;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.AllowanceReason, out AllowanceReason reason))
            {
                Reason = reason;
            }
        }

        /// <summary>
        /// The amount is checked against the rate's bounds, in the rate's own measure; the edited
        /// entry is updated in place, so the caller sees the changes on the instance it holds.
        /// </summary>
        public async Task AddAllowanceAsync()
        {
            // Hours are compared as decimal hours: 1:30 gives 1.5 against MinHours and MaxHours. A
            // null Units counts as 0. Rate is non-null when this runs through the command, whose
            // CanAddAllowance requires it.
            var (amount, min, max) = IsEnteredInUnits
                ? (Units ?? 0, Rate.MinUnits, Rate.MaxUnits)
                : ((decimal)Hours.TotalHours, Rate.MinHours, Rate.MaxHours);

            // A missing bound leaves that side open. With min 1 and no max, 0.5 is rejected and
            // any amount from 1 up passes.
            if (amount < (min ?? decimal.MinValue) || amount > (max ?? decimal.MaxValue))
            {
                // The message shows the bounds in the current culture, with "0" for a missing min
                // and "-" for a missing max: min 1 and no max gives "1 - -".
                await Navigator.NavigateToHoursErrorPopupPage(_localizationService.Translate("Error"),
                    $"{min?.ToString(CultureInfo.CurrentCulture) ?? "0"} - {max?.ToString(CultureInfo.CurrentCulture) ?? "-"}");
                return;
            }

            // A new entry is made only when none is being edited.
            var allowance = _allowance ?? new AllowanceModel();
            // Minutes are truncated, so 1:30:40 gives 90; in units mode no time is stored.
            var minutes = IsEnteredInUnits ? 0 : (int)Hours.TotalMinutes;

            allowance.WorkRateID = Rate.Id;
            allowance.Rate = Rate.Code;
            allowance.WorkRateDescription = Rate.Code;
            allowance.ReasonID = Reason?.Id;
            allowance.ReasonName = Reason?.Name;
            allowance.IsWorkRateEnteredInUnits = IsEnteredInUnits;
            allowance.IsWorkRateEnteredInHours = !IsEnteredInUnits;
            allowance.AllowanceMinUnits = Rate.MinUnits;
            allowance.AllowanceMaxUnits = Rate.MaxUnits;
            allowance.AllowanceMinHours = Rate.MinHours;
            allowance.AllowanceMaxHours = Rate.MaxHours;
            // The measure not in use is zeroed, so switching a rate from hours to units does not
            // leave the old duration behind.
            allowance.Units = IsEnteredInUnits ? Units : 0;
            allowance.Duration = minutes.ToString();
            allowance.DurationMinutes = minutes;
            // The display text follows the same measure: units through ToUnitString, or minutes
            // through FormatTimeDuration.
            allowance.ValueString = IsEnteredInUnits ? _rosterCommonMapper.ToUnitString(Units) : _rosterCommonMapper.FormatTimeDuration(minutes);
            allowance.ManuallyEntered = true;

            // Returns the entry under the Allowance key.
            await Navigator.NavigateBack(allowance);
        }
    }
}
