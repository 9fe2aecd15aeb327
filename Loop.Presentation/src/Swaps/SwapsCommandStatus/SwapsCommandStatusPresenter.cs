/*
 * Passes its four services to the base presenter and keeps the view model from Setup as a command
 * status view model; there is no other logic.
 */
namespace Loop.Presentation.Swaps.SwapsCommandStatus
{
    using Abstractions;
    using Loop.Core.Abstractions;
    using Loop.Framework.Core.Navigation;
    using Loop.Presentation.Services;

    public class SwapsCommandStatusPresenter : BasePresenter, ISwapsCommandStatusPresenter, IDestructible
    {
        /// <summary>
        /// This is only assigned in Setup, so it stays null until Setup has run.
        /// </summary>
        private ISwapsCommandStatusViewModel _viewModel;

        public SwapsCommandStatusPresenter(IConnectivityService connectivityService, ILocalizationService localizationService, IDeviceService deviceService, IToastService toastService) : base(connectivityService, localizationService, deviceService, toastService)
        { 
            
        }
        
        protected override void Setup(IViewModel vm)
        {
            // A view model that does not implement ISwapsCommandStatusViewModel makes this cast
            // throw InvalidCastException.
            _viewModel = (ISwapsCommandStatusViewModel) vm;

        }
    }
}
