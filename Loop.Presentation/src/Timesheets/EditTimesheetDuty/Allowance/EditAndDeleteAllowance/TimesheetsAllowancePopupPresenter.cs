/*
 * Presenter that forwards connectivity, localization, device and toast services to BasePresenter
 * and stores the view model given to Setup as ITimesheetsAllowancePopupViewModel.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;
using Xamarin.Forms;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.EditAndDeleteAllowance
{
    public class TimesheetsAllowancePopupPresenter : BasePresenter, ITimesheetsAllowancePopupPresenter
    {
        /// <summary>
        /// Null until Setup runs, then the object that Setup received.
        /// </summary>
        ITimesheetsAllowancePopupViewModel _viewModel;

        public TimesheetsAllowancePopupPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) :
            base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // A vm that does not implement ITimesheetsAllowancePopupViewModel makes this cast
            // throw, and a null vm stays null.
            _viewModel = (ITimesheetsAllowancePopupViewModel)vm;
        }

    }
}
