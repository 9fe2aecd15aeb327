/*
 * Presenter for adding an allowance that only stores its view model when the base presenter's
 * Setup hook passes one in, and keeps no other state.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;
using static Loop.Presentation.Abstractions.IBasePresenter;
namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowance
{
    public class AddAllowancePresenter : BasePresenter, IAddAllowancePresenter
    {
        /// <summary>
        /// Null until Setup has run.
        /// </summary>
        private IAddAllowanceViewModel _viewModel;

        public AddAllowancePresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The cast throws InvalidCastException if a view model of any other type is passed in.
            _viewModel = (IAddAllowanceViewModel)vm;

        }
    }
}
