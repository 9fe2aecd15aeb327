/*
 * Page navigator with one route to the pay period confirmation roster page, passing the period
 * dates, contract name, confirmation id, historical-tab origin, selected posting and work
 * contracts by posting.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    public interface IPersonPayPeriodConfirmationNavigator : IBaseNavigator
    {
        Task NavigateToPersonPayPeriodConfirmationRosterPage(DateTime startDate,
            DateTime endDate,
            string workContractName,
            string personPayPeriodConfirmationID,
            bool isNavigatedFromHistoricalTab,
            string selectedPostingTitle,
            int selectedPostingID,
            Dictionary<string, Tuple<string, string, int>> workContractsByPosting);
    }
}
