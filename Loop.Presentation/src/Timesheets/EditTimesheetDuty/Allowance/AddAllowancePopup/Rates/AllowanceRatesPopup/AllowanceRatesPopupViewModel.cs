/*
 * Adapts the generic list popup to allowance rates. The constructor gives the base the
 * AllowanceRates navigation key, and AllowanceRates and SelectRateCommand just forward to the
 * base's Items and SelectCommand under rate-specific names. The base reaches the navigator twice:
 * once through Setup and once through PopupNavigator. NavigateBack hands the chosen rate to the
 * navigator.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Framework.Commands;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup
{
    /// <summary>
    /// Popup listing allowance rates; the list arrives as a navigation parameter and the chosen
    /// rate is returned through the navigator.
    /// </summary>
    public class AllowanceRatesPopupViewModel : ListPopupViewModel<AllowanceRate>, IAllowanceRatesPopupViewModel
    {
        public AllowanceRatesPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IAllowanceRatesPopupPresenter presenter,
            IAllowanceRatesPopupNavigator navigator) : base(cancellationTokenManager, NavigationParameterKeys.AllowanceRates)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public IAllowanceRatesPopupPresenter Presenter { get; }
        public IAllowanceRatesPopupNavigator Navigator { get; }

        public List<AllowanceRate> AllowanceRates
        {
            // Both accessors forward to the base's Items, so this class stores no list of its own.
            get => Items;
            set => Items = value;
        }

        public IAsyncCommand<AllowanceRate> SelectRateCommand => SelectCommand;

        /// <summary>
        /// Using nameof keeps this string in step if AllowanceRates is renamed.
        /// </summary>
        protected override string ItemsPropertyName => nameof(AllowanceRates);

        protected override IBaseNavigator PopupNavigator => Navigator;

        protected override Task NavigateBack(AllowanceRate item) => Navigator.NavigateBack(item);
    }
}
