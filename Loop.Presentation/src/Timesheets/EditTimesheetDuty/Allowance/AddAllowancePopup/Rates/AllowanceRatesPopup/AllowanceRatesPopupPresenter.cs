/*
 * Presenter that hands the connectivity, localization, device and toast services to BasePresenter
 * and keeps the view model passed to Setup under its rates-popup interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;
using Xamarin.Forms;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup
{
    public class AllowanceRatesPopupPresenter : BasePresenter, IAllowanceRatesPopupPresenter
    {
        /// <summary>
        /// Null until Setup runs, then the same object as Setup's argument.
        /// </summary>
        IAllowanceRatesPopupViewModel _viewModel;

        public AllowanceRatesPopupPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) :
            base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The cast throws InvalidCastException if vm does not implement
            // IAllowanceRatesPopupViewModel, and a null vm is stored as null.
            _viewModel = (IAllowanceRatesPopupViewModel)vm;
        }
    }
}
