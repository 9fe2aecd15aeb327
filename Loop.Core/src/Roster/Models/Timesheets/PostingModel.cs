/*
 * Holds one posting's title, code, id, validity dates and primary and deleted flags for timesheet
 * views. Only IsSelected has a backing field and is set through the inherited SetProperty; the
 * rest are plain auto-properties.
 */
using System;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Timesheets
{
    public class PostingModel : ObservableObject
    {
        private bool _isSelected;

        public bool IsPrimary { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public string PostTitle { get; set; }
        public string PostCode { get; set; }
        public int PostingID { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
