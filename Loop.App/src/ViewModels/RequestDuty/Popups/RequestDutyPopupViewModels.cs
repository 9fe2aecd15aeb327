/*
 * Popups of the duty request flow. Each one reads what it shows from the navigation parameters in
 * OnNavigatedTo. The week picker marks the selected week among the weeks it was given and closes
 * with the chosen one. The period information popup pairs the figures with the roster's start and
 * end. The failure popups build one message with fallbacks, and the success popup adds a flag to
 * the parameters when it is left, which the duty overview checks to reload its week.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.RequestDuty.Popups
{
    /// <summary>
    /// The weeks of an open roster (DutyWeeks) with the one shown (SelectedWeek) marked; the week
    /// picked comes back as SelectedWeek.
    /// </summary>
    public class DutyOverviewWeekPickerPopupViewModel : BasePopupViewModel
    {
        private List<RequestDutyWeekPeriod> _weeks = new List<RequestDutyWeekPeriod>();

        public DutyOverviewWeekPickerPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
            // Closing sends the tapped week back under SelectedWeek. The command is enabled only
            // while CanNavigate is true and re-checks when it changes.
            SelectWeekCommand = new AsyncCommand<RequestDutyWeekPeriod>(week => CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedWeek, week } }),
                _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand<RequestDutyWeekPeriod> SelectWeekCommand { get; }

        public List<RequestDutyWeekPeriod> Weeks
        {
            get => _weeks;
            set => SetProperty(ref _weeks, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            var selected = parameters.GetValue<RequestDutyWeekPeriod>(NavigationParameterKeys.SelectedWeek);
            // A missing DutyWeeks parameter gives an empty list instead of null.
            Weeks = parameters.GetValue<IEnumerable<RequestDutyWeekPeriod>>(NavigationParameterKeys.DutyWeeks)?.ToList() ?? new List<RequestDutyWeekPeriod>();
            // Every week equal to the selected one is marked and the rest cleared; equality is
            // decided by Equals.
            Weeks.ForEach(x => x.IsSelected = x.Equals(selected));
        }
    }

    /// <summary>
    /// The figures of an open roster's period (RequestDutyRosterPeriodInformation, for the period
    /// of RequestDutyRoster): requests made, standard and priority, time assigned and left.
    /// </summary>
    public class PeriodInformationPopupViewModel : BasePopupViewModel
    {
        private RequestDutyRosterPeriodInformation _periodInformation;

        public PeriodInformationPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public RequestDutyRosterPeriodInformation PeriodInformation
        {
            get => _periodInformation;
            set => SetProperty(ref _periodInformation, value);
        }

        public System.DateTime StartDate { get; private set; }

        public System.DateTime EndDate { get; private set; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            var roster = parameters.GetValue<RequestDutyRosterInformation>(NavigationParameterKeys.RequestDutyRoster);
            // Without a roster, both dates fall back to today.
            StartDate = roster?.StartTime ?? System.DateTime.Today;
            EndDate = roster?.EndTime ?? System.DateTime.Today;
            // StartDate and EndDate have plain private setters that raise no change notice, so
            // their changes are announced here by hand.
            RaisePropertyChanged(nameof(StartDate));
            RaisePropertyChanged(nameof(EndDate));
            PeriodInformation = parameters.GetValue<RequestDutyRosterPeriodInformation>(NavigationParameterKeys.RequestDutyRosterPeriodInformation);
        }
    }

    /// <summary>
    /// A request duty call failed: the messages given (Messages), else the message (Message),
    /// else that something went wrong.
    /// </summary>
    public class RequestDutyFailedPopupViewModel : BasePopupViewModel
    {
        private string _message;

        public RequestDutyFailedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Blank and whitespace entries are dropped first. For example, "" and "Shift full"
            // give "Shift full", while "" and " " leave nothing, so the fallbacks below apply.
            var messages = parameters.GetValue<IEnumerable<string>>(NavigationParameterKeys.Messages)?.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            // Several messages are joined one per line. With none left, the Message parameter is
            // used, and if that is missing too, the translated SomethingWentWrong text.
            Message = messages?.Any() == true
                ? string.Join("\n", messages)
                : parameters.GetValue<string>(NavigationParameterKeys.Message) ?? LocalizationService.Translate("SomethingWentWrong");
        }
    }

    /// <summary>
    /// Taking a duty request back failed.
    /// </summary>
    public class RemoveRequestDutyFailedPopupViewModel : RequestDutyFailedPopupViewModel
    {
        /// <summary>
        /// Adds no behaviour; it shows messages in the same way as its base.
        /// </summary>
        public RemoveRequestDutyFailedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }

    /// <summary>
    /// The duty was requested; closing it tells the open roster to reload (RequestDutySuccess).
    /// </summary>
    public class RequestDutySuccessPopupViewModel : BasePopupViewModel
    {
        public RequestDutySuccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // When parameters is null, nothing is added and no success flag reaches the screen
            // below.
            parameters?.Add(NavigationParameterKeys.RequestDutySuccess, true);
        }
    }
}
