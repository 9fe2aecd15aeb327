/*
 * An organisation that can be ticked or unticked, starting ticked, with an accessibility name
 * describing its name and ticked state.
 */
using Loop.Core.Roster.Utilities;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.CloudStaff
{
	public class Organisation : ObservableObject
	{
		private string _automationName;
		public string Code { get; set; }
		public string ShortName { get; set; }
		public string Name { get; set; }
		public object ContactName { get; set; }
		public object ContactNumber { get; set; }
		private bool _checkedState = true;

		public bool CheckedState
		{
			get => _checkedState;
			set
			{
				// The accessibility text is rebuilt on every set, before storing and even when the
				// value is unchanged. It stays null until CheckedState is first set, and it uses
				// Name as it is at that moment.
				AutomationName = $"{AutomationProperties.OrganisationName}: {Name} , {AutomationProperties.IsSelected}: {value}";
				SetProperty(ref _checkedState, value);
			}
		}

		public string AutomationName
		{
			get => _automationName;
			set => SetProperty(ref _automationName, value);
		}
	}
}
