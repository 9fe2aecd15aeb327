/*
 * Agree popup navigator whose single route opens an error popup with a list of errors and a title.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    public interface IPersonPayPeriodConfirmationAgreePopupNavigator : IBasePopupNavigator
    {
        Task NavigateToErrorPoPupPage(IEnumerable<string> errors, string title);
    }
}
