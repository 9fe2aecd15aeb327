/*
 * Forwards its connectivity, localization, device and toast services unchanged to BasePresenter,
 * and in Setup keeps the received view model typed as IAddTimesheetUnavailabilityViewModel.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.AddTimesheetUnavailability
{
    public class AddTimesheetUnavailabilityPresenter : BasePresenter, IAddTimesheetUnavailabilityPresenter, IDestructible
    {
        private IAddTimesheetUnavailabilityViewModel _viewModel;

        public AddTimesheetUnavailabilityPresenter(
            IConnectivityService connectivityService,
            ILocalizationService localizationService,
            IDeviceService deviceService,
            IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService) { }

        protected override void Setup(IViewModel vm)
        {
            // The explicit cast throws InvalidCastException for a view model of any other type,
            // while a null view model is stored as null.
            _viewModel = (IAddTimesheetUnavailabilityViewModel)vm;
        }
    }
}
