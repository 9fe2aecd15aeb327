/*
 * Confirmation popup for removing an external calendar. OnNavigatedTo keeps the calendar passed
 * under "Calendar" and sets a localized title and message. Cancel returns to the
 * add-external-calendar popup and hands back the same calendar. RemoveExternalCalendar asks the
 * service to remove it and, only on success, goes back with a roster refresh request. On a null or
 * failed result the popup stays where it is, and CanNavigate stays false.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    public class RemoveExternalCalendarPopupViewModel : BasePopupViewModel, IRemoveExternalCalendarPopupViewModel
    {
        #region Fields

        private string _message;
        private ExternalCalendarModel _calendar;

        private readonly ILocalizationService _localizationService;
        private readonly IExternalCalendarService _externalCalendarService;
        #endregion

        #region Constructor

        public RemoveExternalCalendarPopupViewModel(IRemoveExternalCalendarPopupPresenter presenter, IRemoveExternalCalendarPopupNavigator navigator,
            ICancellationTokenManager cancellationTokenManager, ILocalizationService localizationService,
            IExternalCalendarService externalCalendarService) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
            CancelCommand = new AsyncCommand(Cancel);
            RemoveExternalCalendarCommand = new AsyncCommand(RemoveExternalCalendar);
            _localizationService = localizationService;
            _externalCalendarService = externalCalendarService;
        }

        #endregion

        #region Properties

        public IAsyncCommand CancelCommand { get; }
        public IAsyncCommand RemoveExternalCalendarCommand { get; }

        public IRemoveExternalCalendarPopupPresenter Presenter { get; }

        public IRemoveExternalCalendarPopupNavigator Navigator { get; }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        #endregion

        #region Private Methods
        
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // If the key is missing, _calendar stays unset, and RemoveExternalCalendar then fails
            // when it reads the Id.
            parameters.TryGetValue("Calendar", out _calendar);
            Title = _localizationService.Translate("RemoveCalendar");
            Message = _localizationService.Translate("InfoMessageForRemovingExternalCalendar");
        }

        private async Task Cancel()
        {
            CanNavigate = false;
            await Navigator.NavigateEditExternalCalendar(new NavigationParameters
            {
                {"Calendar", _calendar}
            });
        }

        public async Task RemoveExternalCalendar()
        {
            CanNavigate = false;
            // The service receives a new model carrying only the Id. The ?. together with == true
            // counts a null result the same as a result whose IsSuccess is false.
            if ( (await _externalCalendarService.RemoveExternalCalendarAsync(new ExternalCalendarModel {Id = _calendar.Id}))?.IsSuccess == true)
            {
                // The true argument goes out as "RefreshRoster", telling the page being returned
                // to that a calendar was removed.
                await Navigator.NavigateBack(true);
            }
        }

        #endregion

    }
}
