/*
 * Presenter for the error-message popup, holding its view model as IErrorMessagePopupViewModel.
 * BasePresenter receives the injected services, and this class overrides only the Setup hook.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Common.Popups
{
    public class ErrorMessagePopupPresenter : BasePresenter, IErrorMessagePopupPresenter
    {
        private IErrorMessagePopupViewModel _viewModel;

        public ErrorMessagePopupPresenter(
            IConnectivityService connectivityService, 
            ILocalizationService localizationService, 
            IDeviceService deviceService,
            IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The field stays null until Setup runs. After that it holds the same object as vm,
            // and any non-matching type throws InvalidCastException.
            _viewModel = (IErrorMessagePopupViewModel)vm;
        }
    }
}
