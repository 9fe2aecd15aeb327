/*
 * Presenter that passes its four services straight to BasePresenter and, in Setup, keeps the given
 * view model typed as IAllowanceReasonsPopupViewModel for the reasons popup.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;
using Xamarin.Forms;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Reasons.AllowanceReasonsPopup
{
    public class AllowanceReasonsPopupPresenter : BasePresenter, IAllowanceReasonsPopupPresenter
    {

        /// <summary>
        /// Stays null until Setup assigns it.
        /// </summary>
        IAllowanceReasonsPopupViewModel _viewModel;

        public AllowanceReasonsPopupPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) :
            base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // A view model of another type makes this cast throw InvalidCastException, and a null
            // argument leaves the field null.
            _viewModel = (IAllowanceReasonsPopupViewModel)vm;
        }
    }
}
