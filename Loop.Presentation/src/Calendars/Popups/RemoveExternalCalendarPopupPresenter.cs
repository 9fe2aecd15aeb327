/*
 * Presenter that forwards its injected services to BasePresenter and, in Setup, stores the given
 * view model cast to IRemoveExternalCalendarPopupViewModel.
 */
using Loop.Presentation.Abstractions;
using Loop.Core.Abstractions;
using Loop.Presentation.Services;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Calendars.Popups
{
    public class RemoveExternalCalendarPopupPresenter : BasePresenter, IRemoveExternalCalendarPopupPresenter
    {
        /// <summary>
        /// Null until Setup assigns it.
        /// </summary>
        private IRemoveExternalCalendarPopupViewModel _popupViewModel;

        public RemoveExternalCalendarPopupPresenter(IConnectivityService connectivityService, 
            ILocalizationService localizationService, 
            IDeviceService deviceService, 
            IToastService toastService) : base(connectivityService, 
                                               localizationService, 
                                               deviceService, 
                                               toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The explicit cast throws InvalidCastException when the view model has another type.
            // A null view model is accepted and stored as null.
            _popupViewModel = (IRemoveExternalCalendarPopupViewModel)vm;
            
        }
    }
}
