/*
 * Navigator for the session period balances popup. Its Setup override stores the view model cast
 * to IPASessionPeriodBalancesPopupViewModel, and all other behavior comes from BasePopupNavigator.
 */
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.PASessionPeriodBalancesPopup
{
    public class PASessionPeriodBalancesPopupNavigator : BasePopupNavigator, IPASessionPeriodBalancesPopupNavigator
    {
        #region Fields

        private IPASessionPeriodBalancesPopupViewModel _viewModel;

        #endregion

        #region Constructor

        public PASessionPeriodBalancesPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        #endregion

        #region Override

        protected override void Setup(IViewModel vm)
        {
            // Passing any view model that lacks this interface makes the cast throw
            // InvalidCastException.
            _viewModel = (IPASessionPeriodBalancesPopupViewModel) vm;
        }

        #endregion
    }
}
