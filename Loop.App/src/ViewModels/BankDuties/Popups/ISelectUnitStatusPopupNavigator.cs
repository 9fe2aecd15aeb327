/*
 * Combines the base, popup and destructible contracts with a back navigation and an error popup.
 * The error popup takes a sequence of error strings and a title.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public interface ISelectUnitStatusPopupNavigator : IBaseNavigator, IBasePopupNavigator, IDestructible
    {
        Task NavigateBack();

        Task NavigateToErrorPopupPage(IEnumerable<string> resultErrors, string title);
    }
}
