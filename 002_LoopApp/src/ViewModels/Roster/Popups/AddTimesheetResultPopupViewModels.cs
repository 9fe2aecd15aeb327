using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// The timesheet was added; closing it asks the roster below to reload (NeedsRefresh).
    /// </summary>
    public class AddTimesheetSuccessPopupViewModel : BasePopupViewModel
    {
        private string _message;

        public AddTimesheetSuccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string SuccessTitle => LocalizationService.Translate("TimesheetAdded");

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Message = parameters.GetValue<string>(NavigationParameterKeys.Message);
        }

        protected override System.Threading.Tasks.Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
        }
    }

    /// <summary>
    /// The timesheet was not added, with the server's reason (Message).
    /// </summary>
    public class AddTimesheetFailedPopupViewModel : BasePopupViewModel
    {
        private string _message;

        public AddTimesheetFailedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string FailedTitle => LocalizationService.Translate("TimesheetNotAdded");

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
}
