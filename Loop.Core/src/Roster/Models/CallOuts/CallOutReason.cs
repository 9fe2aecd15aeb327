/*
 * Holds a selectable call-out reason, with IsSelected and Title raising change notifications for
 * binding.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.CallOuts {
    public class CallOutReason : ObservableObject
    {
        public int ID { get; set; }
        public bool IsDefault { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }

        private bool _isSelected;
        public bool IsSelected {
            get => _isSelected;
            set { SetProperty(ref _isSelected, value); }
        }

        private string _title;
        public string Title
        {
            // An unset Title falls back to Name and caches it without a notification. Later
            // changes to Name don't reach Title, but setting Title to null brings the fallback
            // back.
            get { return _title ?? (_title = Name); }
            set { SetProperty(ref _title, value); }
        }
    }
}
