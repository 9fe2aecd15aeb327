/*
 * Closes the error message popup by going back through the popup navigation service that the base
 * navigator holds, passing no parameters to the page underneath.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    /// <summary>
    /// Error message popup navigator: it only closes the popup.
    /// </summary>
    public class ErrorMessagePopupNavigator : BasePopupNavigator, IErrorMessagePopupNavigator
    {
        IErrorMessagePopupViewModel _viewModel;

        public ErrorMessagePopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        /// <summary>
        /// The view model is cast to the error message popup interface and kept, so passing any
        /// other view model throws an InvalidCastException.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IErrorMessagePopupViewModel)vm;
        }

        public async Task NavigateBack()
        {
            await PopupNavigationService.GoBackAsync();
        }
    }
}
