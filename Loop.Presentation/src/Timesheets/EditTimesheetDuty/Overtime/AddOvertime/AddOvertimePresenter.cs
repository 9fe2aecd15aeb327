/*
 * Ties the add-overtime presenter to its view model and leaves the shared services to the base
 * presenter.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertime
{
    public class AddOvertimePresenter : BasePresenter, IAddOvertimePresenter
    {
        /// <summary>
        /// Null until Setup assigns it.
        /// </summary>
        private IAddOvertimeViewModel _viewModel;

        #region constructor

        /// <summary>
        /// Hands all four services to the base class unchanged and keeps no copy of them here.
        /// </summary>
        public AddOvertimePresenter(IConnectivityService connectivityService,
                                  ILocalizationService localizationService,
                                  IDeviceService deviceService,
                                  IToastService toastService) 
            : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        #endregion

        #region arguments

        protected override void Setup(IViewModel vm)
        {
            // A direct cast throws InvalidCastException when vm does not implement
            // IAddOvertimeViewModel, while a null vm is simply stored as null.
            _viewModel = (IAddOvertimeViewModel) vm;
        }

        #endregion
    }
}
