/*
 * Presenter that hands its four services to BasePresenter and, in Setup, keeps the given view
 * model typed as the roster view model interface.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.PayPeriodConfirmation
{
    public class PersonPayPeriodConfirmationsRosterPresenter : BasePresenter, IPersonPayPeriodConfirmationsRosterPresenter
    {
        private IPersonPayPeriodConfirmationsRosterViewModel _viewModel;

        public PersonPayPeriodConfirmationsRosterPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // A view model that doesn't implement this interface makes the cast throw
            // InvalidCastException, while a null one passes and leaves the field null.
            _viewModel = (IPersonPayPeriodConfirmationsRosterViewModel)vm;
        }
    }
}
