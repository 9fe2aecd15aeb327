/*
 * Lists overtime rates and returns the tapped one. Each rate-specific member forwards to the
 * generic ListPopupViewModel: OvertimeRates to Items, SelectRateCommand to SelectCommand, and the
 * return to this popup's navigator.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Framework.Commands;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Rates.OvertimeRatesPopup
{
    /// <summary>
    /// Popup listing overtime rates; the list arrives as a navigation parameter and the chosen
    /// rate is returned through the navigator.
    /// </summary>
    public class OvertimeRatesPopupViewModel : ListPopupViewModel<OvertimeRate>, IOvertimeRatesPopupViewModel
    {
        /// <summary>
        /// The base constructor receives NavigationParameterKeys.OvertimeRates, the plural key of
        /// the list. The chosen rate goes back under the singular OvertimeRate key.
        /// </summary>
        public OvertimeRatesPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IOvertimeRatesPopupPresenter presenter,
            IOvertimeRatesPopupNavigator navigator) : base(cancellationTokenManager, NavigationParameterKeys.OvertimeRates)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public IOvertimeRatesPopupPresenter Presenter { get; }
        public IOvertimeRatesPopupNavigator Navigator { get; }

        public List<OvertimeRate> OvertimeRates
        {
            get => Items;
            set => Items = value;
        }

        public IAsyncCommand<OvertimeRate> SelectRateCommand => SelectCommand;

        /// <summary>
        /// nameof keeps the name given to the base in step with the OvertimeRates property if that
        /// property is renamed.
        /// </summary>
        protected override string ItemsPropertyName => nameof(OvertimeRates);

        protected override IBaseNavigator PopupNavigator => Navigator;

        protected override Task NavigateBack(OvertimeRate item) => Navigator.NavigateBack(item);
    }
}
