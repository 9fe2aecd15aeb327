/*
 * Presenter that relies on BasePresenter for everything except keeping its view model. It receives
 * the connectivity, localization, device and toast services and passes them on to the base
 * constructor. Setup receives the general IViewModel and narrows it to
 * IPASessionPeriodBalancesPopupViewModel.
 */
using Loop.Presentation.Abstractions;
using Loop.Core.Abstractions;
using Loop.Presentation.Services;
using Loop.Framework.Core;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Calendars.Popups.PASessionPeriodBalancesPopup
{
    public class PASessionPeriodBalancesPopupPresenter : BasePresenter, IPASessionPeriodBalancesPopupPresenter
    {
        /// <summary>
        /// Unset (null) between construction and the Setup call.
        /// </summary>
        private IPASessionPeriodBalancesPopupViewModel _viewModel;
        /// <summary>
        /// Adds no state of its own; every dependency is handed to BasePresenter.
        /// </summary>
        public PASessionPeriodBalancesPopupPresenter(IConnectivityService connectivityService, 
                                                                  ILocalizationService localizationService, 
                                                                  IDeviceService deviceService, 
                                                                  IToastService toastService) : base(connectivityService, 
                                                                                                     localizationService, 
                                                                                                     deviceService, 
                                                                                                     toastService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // Setup must be given an object implementing IPASessionPeriodBalancesPopupViewModel,
            // or this cast throws InvalidCastException. Null casts without error and leaves the
            // field null.
            _viewModel = (IPASessionPeriodBalancesPopupViewModel)vm;

        }
    }
}
