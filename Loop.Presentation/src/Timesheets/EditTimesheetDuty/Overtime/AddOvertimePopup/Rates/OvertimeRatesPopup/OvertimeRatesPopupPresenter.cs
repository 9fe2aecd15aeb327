/*
 * Ties the overtime-rates popup presenter to its view model and leaves the shared services to the
 * base presenter.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Rates.OvertimeRatesPopup
{
    public class OvertimeRatesPopupPresenter : BasePresenter, IOvertimeRatesPopupPresenter
    {
        /// <summary>
        /// Null until Setup stores the popup's view model.
        /// </summary>
        private IOvertimeRatesPopupViewModel _viewModel;

        #region constructor

        /// <summary>
        /// The constructor only forwards its services to the base presenter and adds no state of
        /// its own.
        /// </summary>
        public OvertimeRatesPopupPresenter(IConnectivityService connectivityService,
                                             ILocalizationService localizationService,
                                             IDeviceService deviceService,
                                             IToastService toastService) 
            : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        #endregion

        #region arguments

        /// <summary>
        /// Overrides the base presenter's setup hook with the generic IViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            // A vm that is not an IOvertimeRatesPopupViewModel throws InvalidCastException here,
            // and a null vm leaves the field null.
            _viewModel = (IOvertimeRatesPopupViewModel) vm;
        }

        #endregion
    }
}
