/*
 * Confirms deleting a call out: DeleteCallOutCommand closes the popup with only Remove set to
 * true, as no call out is passed in or out here.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts.Popups
{
    /// <summary>
    /// Asks to confirm deleting a call out; delete hands back Remove.
    /// </summary>
    public class DeleteCallOutPopupViewModel : BasePopupViewModel
    {
        private IAsyncCommand _deleteCallOutCommand;

        public DeleteCallOutPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// Runs only while CanNavigate is true and is re-evaluated when that property changes.
        /// </summary>
        public IAsyncCommand DeleteCallOutCommand => _deleteCallOutCommand ??= new AsyncCommand(
            () => CloseAsync(new NavigationParameters { { NavigationParameterKeys.Remove, true } }), () => CanNavigate).ObservesProperty(() => CanNavigate);
    }
}
