/*
 * Navigator for the net-hours-left popup; it adds to BasePopupNavigator only a Setup override that
 * keeps the view model cast to INetHoursLeftPopupViewModel.
 */
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NetHoursLeftPopup
{
    public class NetHoursLeftPopupNavigator : BasePopupNavigator, INetHoursLeftPopupNavigator
    {
        #region Fields

        INetHoursLeftPopupViewModel _viewModel;

        #endregion

        #region Constructor

        public NetHoursLeftPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        #endregion

        #region Override

        protected override void Setup(IViewModel vm)
        {
            // The cast throws InvalidCastException if Setup receives a view model of another type.
            _viewModel = (INetHoursLeftPopupViewModel)vm;
        }

        #endregion
    }
}
