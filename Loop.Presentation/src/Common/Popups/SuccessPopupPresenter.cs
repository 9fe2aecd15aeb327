/*
 * Success-popup presenter that passes its services to BasePresenter. Setup stores the incoming
 * view model under its specific interface for this presenter's use.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Common.Popups
{
    public class SuccessPopupPresenter : BasePresenter, ISuccessPopupPresenter
    {
        private ISuccessPopupViewModel _viewModel;

        public SuccessPopupPresenter(
            IConnectivityService connectivityService, 
            ILocalizationService localizationService, 
            IDeviceService deviceService,
            IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The reference cast creates no copy, so _viewModel and vm are one object. A wrong
            // type throws InvalidCastException here, and null is stored as null.
            _viewModel = (ISuccessPopupViewModel)vm;
        }
    }
}
