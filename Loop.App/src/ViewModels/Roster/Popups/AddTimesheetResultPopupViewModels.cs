using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// The outcome of adding a timesheet: its title and the message given (Message).
    /// </summary>
    public abstract class AddTimesheetResultPopupViewModel : BasePopupViewModel
    {
        private string _message;

        protected AddTimesheetResultPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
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
            Message = parameters.GetValue<string>(NavigationParameterKeys.Message);
        }
    }

    /// <summary>
    /// The timesheet was added (Message names the duty); closing it asks the roster below to
    /// reload (NeedsRefresh).
    /// </summary>
    public class AddTimesheetSuccessPopupViewModel : AddTimesheetResultPopupViewModel
    {
        public AddTimesheetSuccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string SuccessTitle => LocalizationService.Translate("TimesheetAdded");

        protected override System.Threading.Tasks.Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
        }
    }

    /// <summary>
    /// The timesheet was not added, with the server's reason (Message).
    /// </summary>
    public class AddTimesheetFailedPopupViewModel : AddTimesheetResultPopupViewModel
    {
        public AddTimesheetFailedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string FailedTitle => LocalizationService.Translate("TimesheetNotAdded");
    }
}
