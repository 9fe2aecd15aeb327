/*
 * Fits a year list popup onto the generic ListPopupViewModel: the years, the select command and
 * the return path are the base's Items, SelectCommand and NavigateBack under year names, and
 * picking a year sends it back through the navigator.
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
    /// Picker of the historical tab filter: lists the years it is given and returns the one
    /// picked.
    /// </summary>
    public class SelectYearForHistoricalPayPeriodConfirmationsPopupViewModel : ListPopupViewModel<RosterYearModel>, ISelectYearForHistoricalPayPeriodConfirmationsPopupViewModel
    {
        /// <summary>
        /// PayPeriodConfirmationsHistoricalYears is handed to the base as this picker's parameter
        /// key for the year list.
        /// </summary>
        public SelectYearForHistoricalPayPeriodConfirmationsPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            ISelectYearForHistoricalPayPeriodConfirmationsPopupPresenter presenter,
            ISelectYearForHistoricalPayPeriodConfirmationsPopupNavigator navigator) : base(cancellationTokenManager, NavigationParameterKeys.PayPeriodConfirmationsHistoricalYears)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public ISelectYearForHistoricalPayPeriodConfirmationsPopupPresenter Presenter { get; }
        public ISelectYearForHistoricalPayPeriodConfirmationsPopupNavigator Navigator { get; }

        public List<RosterYearModel> Years
        {
            get => Items;
            set => Items = value;
        }

        public IAsyncCommand<RosterYearModel> SelectedYearCommand => SelectCommand;

        /// <summary>
        /// Tells the base that the view binds to Years, which wraps Items, so its notifications use
        /// that name.
        /// </summary>
        protected override string ItemsPropertyName => nameof(Years);

        protected override IBaseNavigator PopupNavigator => Navigator;

        /// <summary>
        /// Routes the picked year to the navigator, which closes the popup with it.
        /// </summary>
        protected override Task NavigateBack(RosterYearModel item) => Navigator.NavigateBack(item);
    }
}
