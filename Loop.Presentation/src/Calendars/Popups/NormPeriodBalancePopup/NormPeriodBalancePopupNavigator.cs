/*
 * Navigator for the norm period balance popup; beyond BasePopupNavigator it only keeps the view
 * model, cast to INormPeriodBalancePopupViewModel, when Setup is called.
 */
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.NormPeriodBalancePopup
{
    public class NormPeriodBalancePopupNavigator : BasePopupNavigator, INormPeriodBalancePopupNavigator
    {
        #region Fields

        private INormPeriodBalancePopupViewModel _viewModel;

        #endregion

        #region Constructor

        public NormPeriodBalancePopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        #endregion

        #region Override

        protected override void Setup(IViewModel vm)
        {
            // A view model that does not implement INormPeriodBalancePopupViewModel makes this
            // cast throw InvalidCastException.
            _viewModel = (INormPeriodBalancePopupViewModel) vm;
        }

        #endregion
    }
}
