/*
 * Presenter for the select-unit-status popup. It passes connectivity, localization, device and
 * toast services to BasePresenter. In Setup it keeps the popup's view model cast to
 * ISelectUnitStatusPopupViewModel.
 */
using Loop.Core.Abstractions;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class SelectUnitStatusPopupPresenter : BasePresenter, ISelectUnitStatusPopupPresenter
    {
        private ISelectUnitStatusPopupViewModel _viewModel;

        public SelectUnitStatusPopupPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        /// <summary>
        /// The cast throws if the view model does not implement ISelectUnitStatusPopupViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ISelectUnitStatusPopupViewModel)vm;
        }
    }
}
