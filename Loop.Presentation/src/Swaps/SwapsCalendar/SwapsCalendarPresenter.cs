/*
 * Hands its four services to the base presenter and keeps the view model passed to Setup, typed as
 * the calendar view model; the presenter holds no other state.
 */
namespace Loop.Presentation.Swaps.SwapsCalendar
{
    using Abstractions;
    using Loop.Core.Abstractions;
    using Loop.Framework.Core.Navigation;
    using Loop.Presentation.Services;

    public class SwapsCalendarPresenter : BasePresenter, ISwapsCalendarPresenter, IDestructible
    {
        private ISwapsCalendarViewModel _viewModel;

        public SwapsCalendarPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        { 
            
        }
        
        protected override void Setup(IViewModel vm)
        {
            // This is a direct cast, so a view model that does not implement
            // ISwapsCalendarViewModel throws InvalidCastException here, while null is stored as
            // null.
            _viewModel = (ISwapsCalendarViewModel) vm;
        }
    }
}
