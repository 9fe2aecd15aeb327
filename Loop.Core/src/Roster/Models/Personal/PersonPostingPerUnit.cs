/*
 * Holds one posting row for a unit, with validity dates, preformatted date text and flags; only
 * IsSelected goes through the base SetProperty helper, the rest are plain auto-properties.
 */
using System;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Personal
{
    public class PersonPostingPerUnit : ObservableObject
    {
        private bool _isSelected;

        /// <summary>
        /// Each instance gets a new GUID string when it is built, so two rows with the same
        /// PostingId still differ here; a setter can replace it.
        /// </summary>
        public string InternalId { get; set; } = Guid.NewGuid().ToString();

        public string PostingId { get; set; }

        public string PostingName { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime ValidTo { get; set; }

        public string ValidFromToDates { get; set; }

        public string IsPrimary { get; set; }

        public string UnitName { get; set; }

        public bool DateVisibility { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public bool IsInBankUnit { get; set; }
    }
}
