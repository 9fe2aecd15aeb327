/*
 * A supervisor's contact details: name, grade short name, location, work phone and photo, all held
 * as strings. Each is assigned through SetProperty, and none is derived from another.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Common
{
	public class Supervisor : ObservableObject
	{
		private string _name;
		private string _gradeShortName;
		private string _locationName;
		private string _workTelephone;
		private string _supervisorPhoto;

		public string Name { get => _name; set => SetProperty(ref _name, value); }
		public string GradeShortName { get => _gradeShortName; set => SetProperty(ref _gradeShortName, value); }
		public string LocationName { get => _locationName; set => SetProperty(ref _locationName, value); }
		public string WorkTelephone { get => _workTelephone; set => SetProperty(ref _workTelephone, value); }
		public string SupervisorPhoto { get => _supervisorPhoto; set => SetProperty(ref _supervisorPhoto, value); }
	}
}
