/*
 * Closes the year picker popup and returns the chosen RosterYearModel to the page below under
 * PayPeriodConfirmationsSelectedHistoricalYear; the view model's NavigateBack override is what
 * calls it.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// Closes the year picker and hands the year picked to the historical tab filter.
    /// </summary>
    public class SelectYearForHistoricalPayPeriodConfirmationsPopupNavigator : BasePopupNavigator, ISelectYearForHistoricalPayPeriodConfirmationsPopupNavigator
    {
        private ISelectYearForHistoricalPayPeriodConfirmationsPopupViewModel _viewModel;

        public SelectYearForHistoricalPayPeriodConfirmationsPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if handed a view model of any other type.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (ISelectYearForHistoricalPayPeriodConfirmationsPopupViewModel)vm;

        public async Task NavigateBack(RosterYearModel historicalYear)
        {
            // The page that opened the picker must read this same key to receive the year.
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalYear, historicalYear } });
        }
    }
}
