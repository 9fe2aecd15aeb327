/*
 * Fits a month list popup onto the generic ListPopupViewModel: the months, the select command and
 * the return path are the base's Items, SelectCommand and NavigateBack under month names, and
 * picking a month sends it back through the navigator.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Commands;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// Picker of the historical tab filter: lists the months it is given and returns the one
    /// picked.
    /// </summary>
    public class SelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel : ListPopupViewModel<RosterMonthModel>, ISelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel
    {
        /// <summary>
        /// PayPeriodConfirmationsHistoricalMonths is handed to the base as this picker's parameter
        /// key for the month list.
        /// </summary>
        public SelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            ISelectMonthForHistoricalPayPeriodConfirmationsPopupPresenter presenter,
            ISelectMonthForHistoricalPayPeriodConfirmationsPopupNavigator navigator) : base(cancellationTokenManager, NavigationParameterKeys.PayPeriodConfirmationsHistoricalMonths)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public ISelectMonthForHistoricalPayPeriodConfirmationsPopupPresenter Presenter { get; }
        public ISelectMonthForHistoricalPayPeriodConfirmationsPopupNavigator Navigator { get; }

        public List<RosterMonthModel> Months
        {
            get => Items;
            set => Items = value;
        }

        public IAsyncCommand<RosterMonthModel> SelectedMonthCommand => SelectCommand;

        /// <summary>
        /// Tells the base that the view binds to Months, which wraps Items, so its notifications
        /// use that name.
        /// </summary>
        protected override string ItemsPropertyName => nameof(Months);

        protected override IBaseNavigator PopupNavigator => Navigator;

        /// <summary>
        /// Routes the picked month to the navigator, which closes the popup with it.
        /// </summary>
        protected override Task NavigateBack(RosterMonthModel item) => Navigator.NavigateBack(item);
    }
}
