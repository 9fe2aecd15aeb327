/*
 * Ties the overtime-reasons popup presenter to its view model and leaves the shared services to
 * the base presenter.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Reasons.OvertimeReasonsPopup
{
    public class OvertimeReasonsPopupPresenter : BasePresenter, IOvertimeReasonsPopupPresenter
    {
        /// <summary>
        /// Null until Setup stores the popup's view model.
        /// </summary>
        private IOvertimeReasonsPopupViewModel _viewModel;

        #region constructor

        /// <summary>
        /// Forwards connectivity, localization, device and toast services to the base presenter
        /// without keeping them here.
        /// </summary>
        public OvertimeReasonsPopupPresenter(IConnectivityService connectivityService,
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
            // A vm that is not an IOvertimeReasonsPopupViewModel throws InvalidCastException here,
            // and a null vm leaves the field null.
            _viewModel = (IOvertimeReasonsPopupViewModel) vm;
        }

        #endregion
    }
}
