/*
 * Ties a popup presenter to its view model. It passes its four services unchanged to BasePresenter
 * and keeps the view model that Setup receives, typed to this popup's own interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Calendars.Popups
{
    public class AddExternalCalendarPopupPresenter : BasePresenter, IAddExternalCalendarPopupPresenter
    {
        private IAddExternalCalendarPopupViewModel _viewModel;

        public AddExternalCalendarPopupPresenter(
            IConnectivityService connectivityService, 
            ILocalizationService localizationService, 
            IDeviceService deviceService, 
            IToastService toastService) : 
            base(connectivityService, localizationService, deviceService, toastService)
        {
        }
        
        protected override void Setup(IViewModel vm)
        {
            // The explicit cast throws InvalidCastException for a view model of any other type. A
            // null vm passes the cast and leaves the field null.
            _viewModel = (IAddExternalCalendarPopupViewModel)vm; 
        }
    }
}
