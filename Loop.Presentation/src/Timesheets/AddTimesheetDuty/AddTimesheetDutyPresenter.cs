/*
 * Passes its four services straight to BasePresenter and stores the view model handed to Setup
 * under its specific interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.AddTimesheetDuty
{
    public class AddTimesheetDutyPresenter : BasePresenter, IAddTimesheetDutyPresenter
    {
        private IAddTimesheetDutyViewModel _viewModel;

        public AddTimesheetDutyPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, 
            IDeviceService deviceService, IToastService toastService) 
            : base(connectivityService, localizationService, deviceService, toastService)
        {
            
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException for a view model of any other type, while
        /// a null argument is stored as null.
        /// </summary>
        protected override void Setup(IViewModel vm) =>
            _viewModel = (IAddTimesheetDutyViewModel)vm;
    }
}
