/*
 * Forwards its four services unchanged to BasePresenter, and in Setup keeps the incoming view
 * model under its own specific interface type.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.PayPeriodConfirmation {
    public class PersonPayPeriodConfirmationDisagreeCommentsPresenter : BasePresenter, IPersonPayPeriodConfirmationDisagreeCommentsPresenter {
        private IPersonPayPeriodConfirmationDisagreeCommentsViewModel _viewModel;
        public PersonPayPeriodConfirmationDisagreeCommentsPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService) { }

        protected override void Setup(IViewModel vm) {
            // The explicit cast throws InvalidCastException if the view model does not implement
            // this interface, so a mismatched view model fails here, not later.
            _viewModel = (IPersonPayPeriodConfirmationDisagreeCommentsViewModel)vm;
        }
    }
}
