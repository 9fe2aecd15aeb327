/*
 * Presenter for the unavailability reasons popup. It passes its four services to the base
 * presenter and keeps the view model given to Setup, cast to the popup's own view model interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.App.Views.Timesheets.Popups
{
    public class UnavailabilityReasonsPopupPresenter : BasePresenter, IUnavailabilityReasonsPopupPresenter
    {
        private IUnavailabilityReasonsPopupViewModel _viewModel;

        public UnavailabilityReasonsPopupPresenter(
            IConnectivityService connectivityService,
            ILocalizationService localizationService,
            IDeviceService deviceService, 
            IToastService toastService)
            : base(connectivityService, localizationService, deviceService, toastService)
        {

        }

        protected override void Setup(IViewModel vm)
        {
            // The cast throws InvalidCastException if a view model of any other type is passed in.
            _viewModel = (IUnavailabilityReasonsPopupViewModel)vm;
        }
    }
}
