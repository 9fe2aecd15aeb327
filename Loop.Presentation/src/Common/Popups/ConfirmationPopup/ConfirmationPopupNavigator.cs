/*
 * Connects the confirmation popup view model to the popup navigation service through the shared
 * base navigator, keeping a typed reference to the view model once Setup runs.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups.ConfirmationPopup
{
    /// <summary>
    /// Confirmation popup navigator.
    /// </summary>
    public class ConfirmationPopupNavigator : BasePopupNavigator, IConfirmationPopupNavigator
    {
        #region Fields

        IConfirmationPopupViewModel _viewModel;

        #endregion


        #region Constructor

        public ConfirmationPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        #endregion

        #region --- IViewModelNavigator interface ---

        /// <summary>
        /// Throws InvalidCastException if given a view model that is not an
        /// IConfirmationPopupViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IConfirmationPopupViewModel)vm;
        }

        #endregion
    }
}
