/*
 * Holds one selectable availability option whose id, type, names and selection raise change
 * notifications through SetProperty. The start and end times are stored as strings and converted
 * to and from TimeSpan on each access.
 */
using System;
using Loop.Core.Common;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.RecordAvailability
{
    public class AvailabilityTypeOption : ObservableObject, ISelectableItem
    {
        public AvailabilityTypeOption() { }

        private string _Id;

        public string Id
        {
            get => _Id;

            set => SetProperty(ref _Id, value.ToString());
        }

        private string _type;

        public string Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        private bool _isSelected;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private string _name;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private string _title;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private string _start;

        public TimeSpan Start
        {
            get
            {
                // Parses the stored text on every read. Reading before any set passes null to
                // TimeSpan.Parse, which throws.
                return TimeSpan.Parse(_start);
            }

            // Stored through TimeSpan.ToString, so 8 h 30 min becomes "08:30:00", which the getter
            // parses back to the same value.
            set => SetProperty(ref _start, value.ToString());
        }

        private string _end;

        public TimeSpan End
        {
            get
            {
                return TimeSpan.Parse(_end);
            }

            set => SetProperty(ref _end, value.ToString());
        }
    }
}
