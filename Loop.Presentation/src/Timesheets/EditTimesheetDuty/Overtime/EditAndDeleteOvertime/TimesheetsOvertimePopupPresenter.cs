/*
 * Ties the presenter for the edit-and-delete overtime popup to its view model and leaves the
 * shared services to the base presenter.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.EditAndDeleteOvertime
{
    public class TimesheetsOvertimePopupPresenter : BasePresenter, ITimesheetsOvertimePopupPresenter
    {
        /// <summary>
        /// Null until Setup stores the popup's view model.
        /// </summary>
        private ITimesheetsOvertimePopupViewModel _viewModel;

        #region constructor

        /// <summary>
        /// Only forwards its four services to the base presenter and holds no state of its own.
        /// </summary>
        public TimesheetsOvertimePopupPresenter(IConnectivityService connectivityService,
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
            // A vm that is not an ITimesheetsOvertimePopupViewModel throws InvalidCastException
            // here, and a null vm leaves the field null.
            _viewModel = (ITimesheetsOvertimePopupViewModel) vm;
        }

        #endregion
    }
}
