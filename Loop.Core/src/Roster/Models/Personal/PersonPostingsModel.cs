/*
 * Holds one posting at unit level with its dates, preformatted date text and the per-unit posting
 * rows under it; only IsSelected goes through SetProperty.
 */
using System;
using System.Collections.Generic;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Personal
{
    public class PersonPostingsModel : ObservableObject
    {
        private bool _isSelected;

        public string InternalId { get; set; } = Guid.NewGuid().ToString();

        public string UnitId { get; set; }

        public string PostingName { get; set; }

        public string UnitName { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime ValidTo { get; set; }

        public string ValidFromToDates { get; set; }

        /// <summary>
        /// Null until assigned; nothing here ties these rows to the outer ValidFrom and ValidTo.
        /// </summary>
        public IEnumerable<PersonPostingPerUnit> PostingsPerUnit { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
