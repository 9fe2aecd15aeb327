/*
 * Page navigator for disagree comments: it opens an error popup with errors and a title, or goes
 * back with a refresh flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    public interface IPersonPayPeriodConfirmationDisagreeCommentsNavigator : IBaseNavigator
    {
        Task NavigateToErrorPoPupPage(IEnumerable<string> errors, string title);
        Task GoBack(bool shouldRefresh);
    }
}
