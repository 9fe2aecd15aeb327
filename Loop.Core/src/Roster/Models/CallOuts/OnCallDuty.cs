/*
 * Models one on-call duty as a roster item that can be expanded and can show location details.
 * Identity comes from the GUID in Id, and Equals compares only that. Some setters derive flags
 * from the value they receive: the location details set HasLocation and the address-visibility
 * flags, and WorkTime and RestTime set their Has flags. The duty holds its call-out entries as an
 * ObservableCollection of CallOutTime, which EmptyCallOutTime in CallOutTime can seed from this
 * duty's start and end.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Location;
using Loop.Framework.Core.Mvvm;
using System;
using System.Collections.ObjectModel;

namespace Loop.Core.Roster.Models.CallOuts {
    public class OnCallDuty : ObservableObject, IRosterItem, IExpandableRosterItem, IRosterItemLocationDetails, IEquatable<OnCallDuty> {
        /// <summary>
        /// It defaults to a fresh GUID text but can be overwritten, for example with a server
        /// value. Equality follows whatever value is assigned.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();
        public RosterItemType RosterItemType { get; set; } = RosterItemType.OnCall;
        public int PostingId { get; set; }
        public DateTime Date { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsMultiDay { get; set; }
        public CalendarDay CalendarDay { get; set; }
        public AppFeatures AppFeatures { get; set; }
        public int OrderPriority { get; set; }
        public string DutyAssignmentId { get; set; }

        public string Name { get; set; }
        public string DutyShortName { get; set; }
        public string StartEndTime { get; set; }
        public string ResourcingUnit { get; set; }
        public bool HasDutyIcons { get; set; }

        public string DateFormatted { get; set; }
        /// <summary>
        /// These nullable values keep "not supplied" (null) apart from zero or false.
        /// </summary>
        public int? NumCallOuts { get; set; }
        public int? CallOutTypeID { get; set; }
        public string CallOutTypeName { get; set; }
        public bool? IsCancelled { get; set; }
        public string CancellationTime { get; set; }
        public string CancelledLeadTime { get; set; }
        public string CancelReason { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }

        private bool _canViewFullLocationDetails;
        public bool CanViewFullLocationDetails {
            get => _canViewFullLocationDetails;
            set { SetProperty(ref _canViewFullLocationDetails, value); }
        }

        private bool _hasLocation;
        public bool HasLocation {
            get => _hasLocation;
            set { SetProperty(ref _hasLocation, value); }
        }

        private bool _canViewAddressLines;
        public bool CanViewAddressLines {
            get => _canViewAddressLines;
            set { SetProperty(ref _canViewAddressLines, value); }
        }

        private bool _canViewFullAddress;
        public bool CanViewFullAddress {
            get => _canViewFullAddress;
            set { SetProperty(ref _canViewFullAddress, value); }
        }

        private LocationDetails _rosterLocationDetails;
        public LocationDetails RosterLocationDetails {
            // A null backing field makes every read return a new empty LocationDetails. Edits made
            // to that returned object are not stored, so a new value must be assigned through the
            // setter.
            get => _rosterLocationDetails ?? new LocationDetails();
            set {
                SetProperty(ref _rosterLocationDetails, value);
                // The flags are computed from the stored value, so assigning null clears all
                // three. Whitespace-only text counts as missing. For example, a location name and
                // a post code with no AddressLine1 gives HasLocation true, CanViewAddressLines
                // false and CanViewFullAddress true.
                HasLocation = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.LocationName);
                CanViewAddressLines = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1);
                CanViewFullAddress = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1)
                                    || !string.IsNullOrWhiteSpace(_rosterLocationDetails?.TownCity)
                                    || !string.IsNullOrWhiteSpace(_rosterLocationDetails?.PostCode);
            }
        }

        public bool ExtendedTime { get; set; }
        public bool PlannedTimesDiffer { get; set; }

        private string _workTime;
        public string WorkTime {
            get => _workTime;
            set {
                SetProperty(ref _workTime, value);
                // HasWorkTime is worked out again on each assignment, so the text and the flag
                // stay in step; it must not be set on its own.
                HasWorkTime = !string.IsNullOrWhiteSpace(_workTime);
            }
        }

        private bool _hasWorkTime;
        public bool HasWorkTime {
            get => _hasWorkTime;
            set { SetProperty(ref _hasWorkTime, value); }
        }

        private string _restTime;
        public string RestTime {
            get => _restTime;
            set {
                SetProperty(ref _restTime, value);
                HasRestTime = !string.IsNullOrWhiteSpace(_restTime);
            }
        }

        private bool _hasRestTime;
        public bool HasRestTime {
            get => _hasRestTime;
            set { SetProperty(ref _hasRestTime, value); }
        }

        private bool _hasCallOuts;
        public bool HasCallOuts {
            get => _hasCallOuts;
            set { 
                SetProperty(ref _hasCallOuts, value);
                // A second notification for HasCallOuts is raised after SetProperty, so listeners
                // hear of every assignment, even one that repeats the same value.
                RaisePropertyChanged(nameof(HasCallOuts));
            }
        }

        private ObservableCollection<CallOutTime> _callOutTimes;
        public ObservableCollection<CallOutTime> CallOutTimes {
            get => _callOutTimes;
            set { 
                SetProperty(ref _callOutTimes, value);
                // This notifies only when the collection reference is replaced. Items added to or
                // removed from the current collection are reported by the ObservableCollection
                // itself.
                RaisePropertyChanged(nameof(CallOutTimes));
            }
        }

        private ObservableCollection<IconKey> _dutyIcons;
        public ObservableCollection<IconKey> DutyIcons {
            get => _dutyIcons;
            set { SetProperty(ref _dutyIcons, value); }
        }

        private bool _isExpanded;
        public bool IsExpanded {
            get => _isExpanded;
            set {
                SetProperty(ref _isExpanded, value);
                // IsExpanded is announced again on every assignment, as HasCallOuts is, so expand
                // and collapse bindings refresh even when the value is the same.
                RaisePropertyChanged(nameof(IsExpanded));
            }
        }

        private bool _detailsLoaded;
        public bool DetailsLoaded {
            get => _detailsLoaded;
            set { SetProperty(ref _detailsLoaded, value); }
        }

        private bool _isSelected;
        public bool IsSelected {
            get => _isSelected;
            set { SetProperty(ref _isSelected, value); }
        }

        /// <summary>
        /// A null argument gives false, and two duties that share an Id are equal whatever their
        /// other fields hold.
        /// </summary>
        public bool Equals(OnCallDuty other) => Id == other?.Id;
    }
}
