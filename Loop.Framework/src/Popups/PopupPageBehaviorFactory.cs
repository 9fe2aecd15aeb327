/*
 * Adds popup handling to the shared page behavior factory. Each page first receives the base
 * behaviors; a popup page also gets a BackgroundPopupDismissalBehavior built from the popup
 * navigation service and the application provider. Initialize must run before any popup page is
 * created, and BaseApp.InitializeFrameworkServices calls it.
 */
using Loop.Framework.AppModel;
using Loop.Framework.Behaviors.Navigation;
using Loop.Framework.Core.Navigation;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;

namespace Loop.Framework.Popups
{
    /// <summary>
    /// Factory which will apply specific behaviors to pages that are popup pages (RG Plugins Popups)
    /// </summary>
    public class PopupPageBehaviorFactory : PageBehaviorFactory, IPopupPageBehaviorFactory, IPageBehaviorFactory
    {
        /// <summary>
        /// Not readonly because it is set in Initialize after construction; it stays null until
        /// then.
        /// </summary>
        private IApplicationProvider _applicationProvider;
        private readonly IPopupNavigation _popupNavigation;

        public PopupPageBehaviorFactory(
            IPopupNavigation popupNavigation)
        {
            _popupNavigation = popupNavigation;
        }

        #region PageBehaviorFactory
        public override void ApplyPageBehaviors(Xamarin.Forms.Page page)
        {
            base.ApplyPageBehaviors(page);

            // Pages that are not popups receive only the base behaviors.
            if (page is PopupPage popupPage)
            {
                popupPage.Behaviors.Add(
                    new BackgroundPopupDismissalBehavior(
                        _popupNavigation,
                        _applicationProvider));
            }
        }
        #endregion
        #region IPopupPageBehaviorFactory
        public void Initialize(IApplicationProvider applicationProvider)
        {
            _applicationProvider = applicationProvider;
        }
        #endregion
    }
}
