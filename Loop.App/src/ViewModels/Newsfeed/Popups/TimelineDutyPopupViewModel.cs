/*
 * Shows the duties that start on the same calendar day as the duty passed in, taken from the
 * timeline's upcoming duties. Everything is set once, in OnNavigatedTo, from two navigation
 * parameters: the duty and an optional list of duties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed.Popups
{
    /// <summary>
    /// The duties of one day from the timeline's upcoming duties: today's show the date, others
    /// their title.
    /// </summary>
    public class TimelineDutyPopupViewModel : BasePopupViewModel
    {
        private string _title;
        private DateTime _startDate;
        private bool _isForToday;

        public TimelineDutyPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public bool IsForToday
        {
            get => _isForToday;
            set => SetProperty(ref _isForToday, value);
        }

        public ObservableRangeCollection<IRosterItem> PersonalRosterItems { get; } = new ObservableRangeCollection<IRosterItem>();

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            var duty = parameters.GetValue<DutyModel>(NavigationParameterKeys.DutyModel);
            // A missing list becomes an empty sequence, so the filter below still runs and falls
            // back to the duty alone.
            var items = parameters.GetValue<IEnumerable<DutyModel>>(NavigationParameterKeys.Items) ?? Enumerable.Empty<DutyModel>();
            // Without a duty nothing is set, and the collection keeps what it held before.
            if (duty == null)
            {
                return;
            }

            StartDate = duty.StartDate;
            // Only the date parts are compared, so a duty at 18:00 today counts as today's.
            IsForToday = duty.StartDate.Date == DateTime.Today;
            Title = LocalizationService.Translate("UpcomingDuties");
            // Keeps the listed duties whose start date is the duty's date. If none match, the duty
            // is shown on its own. For example, a duty on 3 March with a list holding two other
            // duties on 3 March shows those two; with none on that day it shows just the duty.
            PersonalRosterItems.ReplaceRange(items.Where(x => x.StartDate.Date == duty.StartDate.Date).DefaultIfEmpty(duty));
        }
    }
}
