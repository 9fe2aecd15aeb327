/*
 * Presenter for the swaps summary screen: its four services go straight to the base presenter, and
 * Setup keeps the view model cast to the summary interface.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.AppModel;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;

namespace Loop.Presentation.Swaps
{
    public class SwapsSummaryPresenter : BasePresenter, ISwapsSummaryPresenter
    {
        private ISwapsSummaryViewModel _viewModel;

        public SwapsSummaryPresenter(IConnectivityService connectivityService,
            ILocalizationService localizationService,
            IDeviceService deviceService,
            IToastService toastService)
            : base(connectivityService, localizationService, deviceService, toastService)
        {
        }


        protected override void Setup(IViewModel vm)
        {
            // A view model that does not implement ISwapsSummaryViewModel makes this cast throw.
            _viewModel = (ISwapsSummaryViewModel)vm;
        }
    }
}
