/*
 * Opens the roster page for one pay period, passing everything that page reads on a new navigation
 * as parameters in a single call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// From the pay period list to the roster of one pay period, with the postings to review.
    /// </summary>
    public class PersonPayPeriodConfirmationNavigator : BaseNavigator, IPersonPayPeriodConfirmationNavigator
    {
        private IPersonPayPeriodConfirmationViewModel _viewModel;

        public PersonPayPeriodConfirmationNavigator(INavigationService navigationService) : base(navigationService)
        {
        }

        protected override void Setup(IViewModel vm) => _viewModel = (IPersonPayPeriodConfirmationViewModel)vm;

        /// <summary>
        /// The roster reads the dates, the confirmation ID and the historical flag; a true
        /// historical flag sets its CanAgreeOrDisagree to false. When the posting map has entries,
        /// its values become the postings to step through. Otherwise the contract name, posting
        /// title and posting ID make up the single posting shown.
        /// </summary>
        public async Task NavigateToPersonPayPeriodConfirmationRosterPage(DateTime startDate,
            DateTime endDate,
            string workContractName,
            string personPayPeriodConfirmationID,
            bool isNavigatedFromHistoricalTab,
            string selectedPostingTitle,
            int selectedPostingID,
            Dictionary<string, Tuple<string, string, int>> workContractsByPosting)
        {
            // Each tuple in the map holds the work contract name, the posting title and the
            // posting ID, in that order, matching the tuple the roster builds for its
            // single-posting fallback.
            await NavigationService.NavigateAsync("PersonPayPeriodConfirmationsRoster", new NavigationParameters
            {
                { NavigationParameterKeys.StartDate, startDate },
                { NavigationParameterKeys.EndDate, endDate },
                { NavigationParameterKeys.WorkContractName, workContractName },
                { NavigationParameterKeys.PersonPayPeriodConfirmationID, personPayPeriodConfirmationID },
                { NavigationParameterKeys.IsNavigatedFromHistoricalTab, isNavigatedFromHistoricalTab },
                { NavigationParameterKeys.SelectedPostingTitle, selectedPostingTitle },
                { NavigationParameterKeys.SelectedPostingId, selectedPostingID },
                { NavigationParameterKeys.WorkContractsByPosting, workContractsByPosting }
            });
        }
    }
}
