/*
 * Holds one call-out entry for the roster. It combines plain roster fields (dates, type, ordering,
 * selection) with detail fields that go through SetProperty. Several setters derive a companion
 * Has* or CanView* flag from the value just stored. Those flags reflect only the last assignment:
 * they are not recomputed when a held collection or location object is later changed in place. The
 * flag setters are public too, so a caller can overwrite a derived flag until its source property
 * is assigned again.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Location;
using Loop.Framework.Core.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Loop.Core.Roster.Models.CallOuts
{
	public class CallOut : ObservableObject, IRosterItem, IExpandableRosterItem
	{
		private ObservableCollection<IconKey> _callOutIcons;
		private bool _canViewFullLocationDetails;
		private bool _hasLocation;
		private bool _canViewAddressLines;
		private bool _canViewFullAddress;
		private LocationDetails _rosterLocationDetails;
		private string _workTime;
		private bool _hasWorkTime;
		private string _restTime;
		private string _restStartTime;
		private bool _hasRestTime;
		private string _workUnit;
		private string _workUnitID;
		private bool _hasWorkUnit;
		private bool _hasAssignmentUnit;
		private string _assignmentUnit;
		private bool _hasContactPerson;
		private bool _hasContactNumber;
		private ObservableCollection<DutyNote> _notes;
		private bool _hasNotes;
		private bool _hasIcons;
		private ObservableCollection<DutyResourceModel> _assignedStaff;
		private ObservableCollection<DutyResourceModel> _resourcesForDuty;
		private bool _hasAssignedStaff;
		private string _callOutTypeName;
		private int? _callOutTypeID;
		private bool? _isCancelled;
		private string _cancellationTime;
		private string _cancelledLeadTime;
		private string _cancelReason;
		
		/// <summary>
		/// Name and the other plain auto-properties in this class bypass SetProperty and are only
		/// stored.
		/// </summary>
		public string Name { get; set; }

		public bool IsExpanded { get; set; }

		public string StartEndTime { get; set; }

		public string StartTime { get; set; }

		public string EndTime { get; set; }

		public string GradeType { get; set; }

		public bool CanViewFullLocationDetails { get => _canViewFullLocationDetails; set => SetProperty(ref _canViewFullLocationDetails, value); }

		public bool HasLocation { get => _hasLocation; set => SetProperty(ref _hasLocation, value); }

		public bool CanViewAddressLines { get => _canViewAddressLines; set => SetProperty(ref _canViewAddressLines, value); }

		public bool CanViewFullAddress { get => _canViewFullAddress; set => SetProperty(ref _canViewFullAddress, value); }

		public LocationDetails RosterLocationDetails
		{
			// While no details have been assigned, each read returns a new empty LocationDetails
			// that is not stored, so edits made on that instance are lost. The flags below read
			// the field, not this getter, so a null assignment leaves all of them false.
			get => _rosterLocationDetails ?? new LocationDetails();
			set
			{
				SetProperty(ref _rosterLocationDetails, value);
				// A location counts as present if either its name or its site has non-whitespace
				// text; for example, a blank name with a site of "North" still gives true.
				HasLocation = (!string.IsNullOrWhiteSpace(_rosterLocationDetails?.LocationName) || !string.IsNullOrWhiteSpace(_rosterLocationDetails?.Site));
				// Address lines depend only on AddressLine1, while the full address needs any of
				// line one, town or postcode; details with only a postcode give
				// CanViewAddressLines false and CanViewFullAddress true.
				CanViewAddressLines = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1);
				CanViewFullAddress = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.AddressLine1) || !string.IsNullOrWhiteSpace(_rosterLocationDetails?.TownCity) ||
				                     !string.IsNullOrWhiteSpace(_rosterLocationDetails?.PostCode);
				// The contact flags are set only here, so they change only when a whole new
				// location object is assigned.
				HasContactPerson = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.ContactPerson);
				HasContactNumber = !string.IsNullOrWhiteSpace(_rosterLocationDetails?.ContactNumber);
			}
		}

		public string WorkTime
		{
			get => _workTime;
			set
			{
				SetProperty(ref _workTime, value);
				// Work time, rest time, work unit and assignment unit share one rule: null, empty
				// or spaces-only text clears the flag, anything else sets it.
				HasWorkTime = !string.IsNullOrWhiteSpace(_workTime);
			}
		}

		public bool HasWorkTime { get => _hasWorkTime; set => SetProperty(ref _hasWorkTime, value); }

		public string RestTime
		{
			get => _restTime;
			set
			{
				SetProperty(ref _restTime, value);
				HasRestTime = !string.IsNullOrWhiteSpace(_restTime);
			}
		}

		/// <summary>
		/// RestStartTime has no flag of its own; HasRestTime follows RestTime only.
		/// </summary>
		public string RestStartTime { get => _restStartTime; set => SetProperty(ref _restStartTime, value); }

		public bool HasRestTime { get => _hasRestTime; set => SetProperty(ref _hasRestTime, value); }

		public string WorkUnit
		{
			get => _workUnit;
			set
			{
				SetProperty(ref _workUnit, value);
				HasWorkUnit = !string.IsNullOrWhiteSpace(_workUnit);
			}
		}

		public string WorkUnitID { get => _workUnitID; set => SetProperty(ref _workUnitID, value); }

		public bool HasWorkUnit { get => _hasWorkUnit; set => SetProperty(ref _hasWorkUnit, value); }

		public bool HasAssignmentUnit { get => _hasAssignmentUnit; set => SetProperty(ref _hasAssignmentUnit, value); }
		
		public string AssignmentUnit
		{
			get => _assignmentUnit;
			set
			{
				SetProperty(ref _assignmentUnit, value);
				HasAssignmentUnit = !string.IsNullOrWhiteSpace(_assignmentUnit);
			}
		}

		public bool HasContactPerson { get => _hasContactPerson; set => SetProperty(ref _hasContactPerson, value); }

		public bool HasContactNumber { get => _hasContactNumber; set => SetProperty(ref _hasContactNumber, value); }

		public ObservableCollection<DutyNote> Notes
		{
			get => _notes;
			set
			{
				SetProperty(ref _notes, value);
				// Any is called on the stored collection without a null check, so assigning null
				// throws. HasNotes reflects the contents at assignment and ignores later adds or
				// removes.
				HasNotes = _notes.Any();
			}
		}

		public bool HasNotes { get => _hasNotes; set => SetProperty(ref _hasNotes, value); }

		public bool HasIcons { get => _hasIcons; set => SetProperty(ref _hasIcons, value); }

		public ObservableCollection<IconKey> CallOutIcons
		{
			get => _callOutIcons;
			set
			{
				SetProperty(ref _callOutIcons, value);
				// Same rules as Notes: a null collection throws, and later changes to the
				// collection leave HasIcons as it was.
				HasIcons = _callOutIcons.Any();
			}
		}

		public ObservableCollection<DutyResourceModel> AssignedStaff
		{
			get => _assignedStaff;
			set
			{
				SetProperty(ref _assignedStaff, value);
				// Both staff setters compute HasAssignedStaff from both collections, so assignment
				// order does not matter. With ResourcesForDuty empty and AssignedStaff holding two
				// people the flag is true, and null in either counts as empty.
				HasAssignedStaff = _resourcesForDuty?.Any() == true || _assignedStaff?.Any() == true;
			}
		}

		public ObservableCollection<DutyResourceModel> ResourcesForDuty
		{
			get => _resourcesForDuty;
			set
			{
				SetProperty(ref _resourcesForDuty, value);
				HasAssignedStaff = _resourcesForDuty?.Any() == true || _assignedStaff?.Any() == true;
			}
		}

		public bool HasAssignedStaff { get => _hasAssignedStaff; set => SetProperty(ref _hasAssignedStaff, value); }
		
		public string CallOutTypeName { get => _callOutTypeName; set => SetProperty(ref _callOutTypeName, value); }
		
		public int? CallOutTypeID { get => _callOutTypeID; set => SetProperty(ref _callOutTypeID, value); }
		
		/// <summary>
		/// Nullable, so an unknown cancellation state stays distinct from false.
		/// </summary>
		public bool? IsCancelled { get => _isCancelled; set => SetProperty(ref _isCancelled, value); }
		
		public string CancellationTime { get => _cancellationTime; set => SetProperty(ref _cancellationTime, value); }
		
		public string CancelledLeadTime { get => _cancelledLeadTime; set => SetProperty(ref _cancelledLeadTime, value); }
		
		public string CancelReason { get => _cancelReason; set => SetProperty(ref _cancelReason, value); }

		public DateTime Date { get; set; }

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		/// <summary>
		/// Fixed value, so a call-out cannot report another roster item type.
		/// </summary>
		public RosterItemType RosterItemType => RosterItemType.CallOut;

		public bool IsMultiDay { get; set; }

		public CalendarDay CalendarDay { get; set; }

		public AppFeatures AppFeatures { get; set; }
		
		public int OrderPriority { get; set; }

		public string Id { get; set; }

		public bool DetailsLoaded { get; set; }

		public bool IsSelected { get; set; }

		public int PostingId { get; set; }
	}
}
