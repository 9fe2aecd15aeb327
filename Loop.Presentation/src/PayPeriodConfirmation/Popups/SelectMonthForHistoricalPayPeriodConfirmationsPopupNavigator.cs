/*
 * Closes the month picker popup and returns the chosen RosterMonthModel to the page below under
 * PayPeriodConfirmationsSelectedHistoricalMonth; the view model's NavigateBack override is what
 * calls it.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// Closes the month picker and hands the month picked to the historical tab filter.
    /// </summary>
    public class SelectMonthForHistoricalPayPeriodConfirmationsPopupNavigator : BasePopupNavigator, ISelectMonthForHistoricalPayPeriodConfirmationsPopupNavigator
    {
        private ISelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel _viewModel;

        public SelectMonthForHistoricalPayPeriodConfirmationsPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if handed a view model of any other type.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (ISelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel)vm;

        public async Task NavigateBack(RosterMonthModel historicalMonth)
        {
            // The page that opened the picker must read this same key to receive the month.
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalMonth, historicalMonth } });
        }
    }
}
