/*
 * Describes one resource need on a location duty: counts, grade, times, notices and the assigned
 * person. It extends ObservableObject, but none of its properties notify, so changes after binding
 * do not reach the view.
 */
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Location
{
	public class LocationDuty : ObservableObject
	{
		public string ResourceName { get; set; }

		public string ShiftShortName { get; set; }

		public int Vacancies { get; set; }

		public int Mandatory { get; set; }

		public int Optional { get; set; }

		public string Grade { get; set; }

		public string Start { get; set; }

		public string End { get; set; }

		public string WorkTime { get; set; }

		public string RestTime { get; set; }

		public string ActivityTimes { get; set; }

		/// <summary>
		/// Set separately from ActivityTimes, so a non-empty ActivityTimes stays hidden while this
		/// is false.
		/// </summary>
		public bool HasActivityTimes { get; set; }

		public string[] ResourceNotices { get; set; }

		public string RequirementType { get; set; }
		public string FulfillmentStatus { get; set; }
		public string ResourceUnit { get; set; }
		public string UnitBankNote { get; set; }
		public DutyResourceModel AssignedPerson { get; set; }
		public bool IsPrimary { get; set; }
		public bool IsSupervised { get; set; }
	}
}
