using Loop.Presentation.Abstractions;
using Loop.Core.Abstractions;
using Loop.Presentation.Services;
using Loop.Framework.Core;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Calendars.Popups.NormPeriodBalancePopup
{
   /// <summary>
   /// Carries only the base presenter's behaviour. The constructor forwards the connectivity,
   /// localization, device and toast services unchanged, and the Setup override stores the view
   /// model it is passed under its specific popup interface.
   /// </summary>
   public  class NormPeriodBalancePopupPresenter : BasePresenter, INormPeriodBalancePopupPresenter
    {
        /// <summary>
        /// Null from construction until Setup runs; nothing in this class reads it afterwards.
        /// </summary>
        private INormPeriodBalancePopupViewModel _viewModel;
        /// <summary>
        /// Injects no services beyond the four the base constructor requires, in the same order.
        /// </summary>
        public NormPeriodBalancePopupPresenter(IConnectivityService connectivityService, 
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
            // Because this is a plain cast rather than an as-cast, passing a view model of the
            // wrong type fails loudly with InvalidCastException instead of storing null. A null
            // argument still yields a null field.
            _viewModel = (INormPeriodBalancePopupViewModel)vm;

        }
    }
}
