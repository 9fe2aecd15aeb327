/*
 * Built like the presenter above: the constructor passes every service straight to BasePresenter,
 * and Setup stores the view model cast to its own interface.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.PayPeriodConfirmation {
    public class PersonPayPeriodConfirmationPresenter : BasePresenter, IPersonPayPeriodConfirmationPresenter {
        private IPersonPayPeriodConfirmationViewModel _viewModel;
        public PersonPayPeriodConfirmationPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService) {}

        protected override void Setup(IViewModel vm) {
            // Any view model of another type makes this cast throw InvalidCastException.
            _viewModel = (IPersonPayPeriodConfirmationViewModel)vm;
        }
    }
}
