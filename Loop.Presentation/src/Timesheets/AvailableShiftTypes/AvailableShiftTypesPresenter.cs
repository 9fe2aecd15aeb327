/*
 * Passes its four services straight to BasePresenter without keeping its own copies, and in Setup
 * stores the received view model as IAvailableShiftTypesViewModel.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Timesheets.AvailableShiftTypes
{
    public class AvailableShiftTypesPresenter : BasePresenter, IAvailableShiftTypesPresenter, IDestructible
    {
        private IAvailableShiftTypesViewModel _viewModel;

        public AvailableShiftTypesPresenter(
            IConnectivityService connectivityService,
            ILocalizationService localizationService,
            IDeviceService deviceService,
            IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService) { }

        protected override void Setup(IViewModel vm)
        {
            // Because this is a direct cast, a view model of another type throws
            // InvalidCastException, and a null argument leaves the field null.
            _viewModel = (IAvailableShiftTypesViewModel)vm;
        }
    }
}
