using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Leave
{
    /// <summary>
    /// One period of leave taken against an entitlement. The details (timesheets, notes, rule
    /// breakages) are loaded when it is first expanded.
    /// </summary>
    public class LeaveEntitlementEpisodeModel : ObservableObject, ILeaveItem, IExpandableRosterItem
    {
        private bool _isExpanded;
        private bool _hasNotes;
        private bool _hasWarnings;
        private string _workTime;
        private ObservableCollection<LeaveIconKey> _icons;
        private ObservableCollection<DutyNote> _notes;

        public string Id { get; set; }
        public bool DetailsLoaded { get; set; }
        public bool IsSelected { get; set; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public NonEffectiveStatus NonEffectiveStatus { get; set; }
        public NonEffectivePayrollState NonEffectivePayrollState { get; set; }
        public NonEffectiveReasonGroup NonEffectiveReasonGroup { get; set; }
        public string RequestStatus { get; set; }
        public string PersonNonEffectivePeriodId { get; set; }
        public string ReasonShortName { get; set; }
        public string ReasonLongName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Dates { get; set; }
        public string NumberOfDays { get; set; }
        public string TimePeriodUntilLeaveOccurs { get; set; }
        public bool IsInFuture { get; set; }
        public bool IsMultipleDays { get; set; }
        public bool IsPartialDay { get; set; }
        public bool IsRequested { get; set; }
        public bool CanBeCancelled { get; set; }
        public string RemoveEpisodeText { get; set; }
        public LeaveEntitlementUnits Units { get; set; }
        public bool ShouldDisplayInDays { get; set; }

        /// <summary>
        /// The unavailability minutes of a standard day, used to turn hours into days.
        /// </summary>
        public double DefaultUnavailabilityHours { get; set; }

        public List<LeaveRuleBreakage> RuleBreakages { get; set; }
        public ObservableCollection<NonEffectiveTimeSheetModel> NonEffectiveTimeSheets { get; set; }

        public string WorkTime
        {
            get => _workTime;
            set
            {
                SetProperty(ref _workTime, value);
                OnPropertyChanged(nameof(HasWorkTime));
            }
        }

        public bool HasWorkTime => !string.IsNullOrWhiteSpace(WorkTime);

        public bool HasWarnings
        {
            get => _hasWarnings;
            set => SetProperty(ref _hasWarnings, value);
        }

        public bool HasNotes
        {
            get => _hasNotes;
            set => SetProperty(ref _hasNotes, value);
        }

        public ObservableCollection<DutyNote> Notes
        {
            get => _notes;
            set => SetProperty(ref _notes, value);
        }

        public ObservableCollection<LeaveIconKey> Icons
        {
            get => _icons;
            set
            {
                SetProperty(ref _icons, value);
                OnPropertyChanged(nameof(HasIcons));
            }
        }

        public bool HasIcons => Icons?.Any() == true;
    }

    /// <summary>
    /// A rule that the leave breaks, as a warning or a violation, with its messages.
    /// </summary>
    public class LeaveRuleBreakage
    {
        public bool IsWarning { get; set; }
        public bool IsViolation { get; set; }
        public DateTime End { get; set; }
        public List<string> Messages { get; set; }
    }

    /// <summary>
    /// How many episodes of an entitlement are requested, approved and cancelled, and a summary
    /// text such as "2 requested, 1 approved" of the counts that are not zero.
    /// </summary>
    public class LeaveEntitlementEpisodesStatistics
    {
        public int Requested { get; set; }
        public int Approved { get; set; }
        public int Cancelled { get; set; }
        public string Summary { get; private set; } = string.Empty;

        public void ExtendSummary(int count, string label)
        {
            if (count <= 0)
            {
                return;
            }

            var part = $"{count} {label}";
            Summary = string.IsNullOrEmpty(Summary) ? part : $"{Summary}, {part}";
        }
    }

    /// <summary>
    /// A leave icon with its text; IsWarning marks the icon of the rule warnings.
    /// </summary>
    public class LeaveIconKey : IconKey
    {
        public LeaveIconKey()
        {
        }

        public LeaveIconKey(string icon, string key, LeaveIcons leaveIcon)
        {
            Icon = icon;
            Key = key;
            LeaveIcon = leaveIcon;
        }

        public LeaveIcons LeaveIcon { get; set; }
        public bool IsWarning { get; set; }
    }
}
