/*
 * Describes one roster activity: its times, duties, notes, assigned staff, supervisor and icons.
 * The data fields are plain auto-properties. Selection, loading, the countdown text, the
 * supervisor, the staff and the icons notify through SetProperty. Two setters keep derived flags
 * in step: PersonSupervisor updates HasSupervisor, and ActivityIcons updates HasActivityIcons.
 */
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Users;
using Loop.Framework.Core.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Loop.Core.Roster.Models.Location
{
	public class Activity : ObservableObject, IExpandableRosterItem
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string Shift { get; set; }

		public string StartTime { get; set; }

		public string EndTime { get; set; }

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		/// <summary>
		/// Interpolation turns a null part into an empty string, so StartTime "09:00" with a null
		/// EndTime gives "09:00 - ". The value does not notify when either time changes.
		/// </summary>
		public string StartEndTime => $"{StartTime} - {EndTime}";

		public string OwningOrgUnit { get; set; }
		public string WorkTime { get; set; }
		public string RestTime { get; set; }

		public IList<LocationDuty> OtherDuties { get; set; }

		public string VacantStatus { get; set; }

		public string ShiftNameDisplay { get; set; }

		public string[] Notices { get; set; }

		public List<DutyNote> Notes { get; set; }

		public List<DutyNote> ActivityNotes { get; set; }

		public IEnumerable<AssignedPerson> StaffShortList { get; set; }

		public LocationDuty UserDuty { get; set; }

		public string CurrentPersonId { get; set; }

		/// <summary>
		/// HasNotes, HasActivityNotes, HasWorkTime and HasRestTime are not derived from Notes,
		/// ActivityNotes, WorkTime or RestTime, so the caller sets them.
		/// </summary>
		public bool HasNotes { get; set; }

		public bool HasActivityNotes { get; set; }

		/// <summary>
		/// This is a plain auto-property, so toggling expansion raises no change notification.
		/// </summary>
		public bool IsExpanded { get; set; }

		public bool HasWorkTime { get; set; }
		public bool HasRestTime { get; set; }

		private string _timeRemainingUntilActivityStarts;

		public string TimeRemainingUntilActivityStarts
		{
			get => _timeRemainingUntilActivityStarts;
			set => SetProperty(ref _timeRemainingUntilActivityStarts, value);
		}

		public string NowText { get; set; }

		private bool _detailsLoaded;
		public bool DetailsLoaded
		{
			get => _detailsLoaded;
			set => SetProperty(ref _detailsLoaded, value);
		}

		private bool _isSelected;
		public bool IsSelected
		{
			get => _isSelected;
			set => SetProperty(ref _isSelected, value);
		}

		#region New Additions

		private Supervisor _personSupervisor;
		public Supervisor PersonSupervisor
		{
			get => _personSupervisor;
			set
			{
				SetProperty(ref _personSupervisor, value);
				// True only when a supervisor is set and its Name has non-whitespace text. A
				// supervisor named "  " or a null supervisor gives false.
				HasSupervisor = !string.IsNullOrWhiteSpace(_personSupervisor?.Name);
			}
		}

		private bool _hasSupervisor;
		public bool HasSupervisor
		{
			get => _hasSupervisor;
			set => SetProperty(ref _hasSupervisor, value);
		}

		private DutyResourceModel _supervisedDutyResource;

		public DutyResourceModel SupervisedDutyResource
		{
			get => _supervisedDutyResource;
			set => SetProperty(ref _supervisedDutyResource, value);
		}

		private DutyResourceModel _supervisorDutyResource;

		public DutyResourceModel SupervisorDutyResource
		{
			get => _supervisorDutyResource;
			set => SetProperty(ref _supervisorDutyResource, value);
		}

		/// <summary>
		/// This flag is set separately and does not track whether AssignedStaff has any entries.
		/// </summary>
		private bool _hasAssignedStaff;
		public bool HasAssignedStaff
		{
			get => _hasAssignedStaff;
			set => SetProperty(ref _hasAssignedStaff, value);
		}

		private List<DutyResourceModel> _assignedStaff;
		public List<DutyResourceModel> AssignedStaff
		{
			get => _assignedStaff;
			set => SetProperty(ref _assignedStaff, value);
		}

		private ObservableCollection<DutyResourceModel> _supervisingResources;
		public ObservableCollection<DutyResourceModel> SupervisingResources
		{
			get => _supervisingResources;
			set => SetProperty(ref _supervisingResources, value);
		}

		private bool _hasActivityIcons;

		public bool HasActivityIcons
		{
			get => _hasActivityIcons;
			set => SetProperty(ref _hasActivityIcons, value);
		}

		private ObservableCollection<IconKey> _activityIcons;

		public ObservableCollection<IconKey> ActivityIcons
		{
			get => _activityIcons;
			set
			{
				SetProperty(ref _activityIcons, value);
				// This is checked only when a collection is assigned. Later Add or Remove calls on
				// the same ObservableCollection do not update HasActivityIcons. A null collection
				// gives false.
				HasActivityIcons = _activityIcons?.Any() ?? false;
			}
		}

		#endregion
	}
}
