/*
 * Presenter for a popup that adds no behaviour of its own to BasePresenter. The constructor hands
 * the four injected services straight to the base class. The Setup override keeps the view model
 * it receives, typed as INetHoursLeftPopupViewModel.
 */
using Loop.Presentation.Abstractions;
using Loop.Core.Abstractions;
using Loop.Presentation.Services;
using Loop.Framework.Core;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Calendars.Popups.NetHoursLeftPopup
{
    public class NetHoursLeftPopupPresenter : BasePresenter, INetHoursLeftPopupPresenter
    {
        /// <summary>
        /// Stays null until Setup assigns it.
        /// </summary>
        private INetHoursLeftPopupViewModel _viewModel;
        public NetHoursLeftPopupPresenter(IConnectivityService connectivityService, 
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
            // A direct cast: a view model of any other type throws InvalidCastException here,
            // while a null argument passes and leaves the field null.
            _viewModel = (INetHoursLeftPopupViewModel)vm;

        }
    }
}
