/*
 * A pay flag shown with a name, description and icon, each set through SetProperty. All three are
 * plain strings with no derived state.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Common
{
	public class PayFlag : ObservableObject
	{
		private string _name;
		private string _description;
		private string _icon;
        
		public string Name {
			get => _name;
			set => SetProperty(ref _name, value);
		}
		public string Description {
			get => _description;
			set => SetProperty(ref _description, value);
		}
		public string Icon {
			get => _icon;
			set => SetProperty(ref _icon, value);
		}
	}
}
