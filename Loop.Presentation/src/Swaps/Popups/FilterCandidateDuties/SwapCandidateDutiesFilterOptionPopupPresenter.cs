/*
 * Presenter for the swap candidate duties filter popup; it hands its four services to
 * BasePresenter and keeps the view model passed to Setup.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Loop.Presentation.Swaps.Popups.FilterCandidateDuties
{
    public class SwapCandidateDutiesFilterOptionPopupPresenter : BasePresenter, ISwapCandidateDutiesFilterOptionPopupPresenter
    {
        /// <summary>
        /// Null until Setup runs.
        /// </summary>
        private ISwapCandidateDutiesFilterOptionPopupViewModel _viewModel;

        public SwapCandidateDutiesFilterOptionPopupPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // A direct cast, so a view model without this interface throws InvalidCastException
            // instead of leaving the field null.
            _viewModel = (ISwapCandidateDutiesFilterOptionPopupViewModel)vm;
        }
    }
}
