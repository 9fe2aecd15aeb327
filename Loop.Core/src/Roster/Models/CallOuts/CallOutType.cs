/*
 * Holds a selectable call-out type with an id and name; only IsSelected raises change
 * notifications.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.CallOuts {
    public class CallOutType : ObservableObject {
        private bool _isSelected;

        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsSelected {
            get => _isSelected;
            set { SetProperty(ref _isSelected, value); }
        }
    }
}
