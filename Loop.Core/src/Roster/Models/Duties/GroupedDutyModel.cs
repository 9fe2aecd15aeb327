/*
 * Represents one row in a grouped duty list. It holds an optional roster item, the header, footer,
 * title and holiday flags used to show it, and the date, week number and posting it belongs to.
 * Setting the item also sets its visibility flag.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Duties
{
    using System;
    using Common;

    public class GroupedDutyModel : ObservableObject
    {
        public IRosterItem RosterItem
        {
            get => _rosterItem;
            set
            {
                SetProperty(ref _rosterItem, value);

                // Visibility follows the item: null hides it and any non-null item shows it. The
                // flag is assigned through its property, so views are notified.
                IsRosterItemVisible = _rosterItem != null;
            }
        }
        public bool IsRosterItemVisible
        {
            get => _isRosterItemVisible;
            set => SetProperty(ref _isRosterItemVisible, value);
        }
        public bool IsHeaderVisible
        {
            get => _isHeaderVisible;
            set => SetProperty(ref _isHeaderVisible, value);
        }
        public bool IsFooterVisible
        {
            get => _isFooterVisible;
            set => SetProperty(ref _isFooterVisible, value);
        }
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }

        public bool IsHoliday
        {
            get => _isHoliday;
            set
            {
                SetProperty(ref _isHoliday, value);
            }
        }

        /// <summary>
        /// Date, WeekOfYear and PostingId are plain auto-properties, so a change raises no
        /// notification. WeekOfYear is not computed from Date.
        /// </summary>
        public DateTime Date { get; set; }

        public int WeekOfYear { get; set; }

        public string PostingId { get; set; }

        public bool IsAssignmentInFutureEnabled
        {
            get => _isAssignmentInFutureEnabled;
            set => SetProperty(ref _isAssignmentInFutureEnabled, value);
        }

        private IRosterItem _rosterItem;
        private bool _isRosterItemVisible;
        private bool _isHeaderVisible;
        private bool _isFooterVisible;
        private string _title;
        private string _subTitle;
        private bool _isHoliday;
        private bool _isAssignmentInFutureEnabled;
    }
}
