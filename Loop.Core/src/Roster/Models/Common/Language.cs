/*
 * One language choice, with internal and display names and a selected flag.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Common
{
	public class Language : ObservableObject
    {
        public string Name { get; set; }

		public string DisplayName { get; set; }

        public bool IsSelected { get; set; }
    }
}
