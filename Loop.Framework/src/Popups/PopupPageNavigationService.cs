/*
 * It overrides PageNavigationService's internal navigate, go-back and go-to-root hooks, checks the
 * popup library's PopupStack first and defers to the base class when no popup is involved. The
 * stack is read bottom to top, so LastOrDefault gives the top popup. Every popup this service
 * removes passes through LeavePopup, which raises the navigated-from and navigated-to callbacks in
 * Back mode and then destroys the popup.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Loop.Framework.Popups
{
    /// <summary>
    /// Navigation that shows popup pages on the popup stack: a route to a popup page pushes it
    /// above what is on screen (one already open is closed with those above it first), a route to
    /// any other page first closes the open popups, and going back closes the top popup while there
    /// is one.
    /// </summary>
    public class PopupPageNavigationService : PageNavigationService, IPopupNavigationService
    {
        private readonly IPopupNavigation _popupNavigation;

        public PopupPageNavigationService(IPopupNavigation popupNavigation)
        {
            _popupNavigation = popupNavigation;
        }

        /// <summary>
        /// The popup paths read this after removing popups, so it then names the popup or page that
        /// has been uncovered.
        /// </summary>
        public override Page CurrentPage => _popupNavigation.PopupStack.LastOrDefault() ?? base.CurrentPage;

        protected override async Task NavigateInternalAsync(string name, INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            // Only a bare name without a slash is looked up; a multi-segment route such as "A/B"
            // or a null name gives a null type, IsAssignableFrom returns false for it, and the
            // ordinary page path runs.
            var pageType = name?.Contains("/") == false ? NavigationRegistry.GetPageType(name) : null;
            if (typeof(PopupPage).IsAssignableFrom(pageType))
            {
                // A route to a popup already on the stack closes it and the popups above it, and
                // opens it afresh with the parameters.
                var openPopup = _popupNavigation.PopupStack.LastOrDefault(x => x.GetType() == pageType);
                // SkipWhile drops the popups below the match, and Reverse closes the rest from the
                // top down: with A, B, C open and B matching, C closes and then B. With no match,
                // openPopup is null and nothing is closed. ToList takes a snapshot before the
                // removals change the stack.
                foreach (var popupToClose in _popupNavigation.PopupStack.SkipWhile(x => x != openPopup).Reverse().ToList())
                {
                    await _popupNavigation.RemovePageAsync(popupToClose, animated);
                    // Null is passed as the page below because the popup pushed next is the
                    // destination.
                    LeavePopup(popupToClose, parameters, null);
                }

                var newParameters = new NavigationParameters(parameters, NavigationMode.New);
                // Read after the closures, so this is the popup or page that the new popup covers.
                var previousPage = CurrentPage;
                var popupPage = (PopupPage)CreatePage(name);
                await PageUtilities.InitializePageAsync(popupPage, newParameters);
                await _popupNavigation.PushAsync(popupPage, animated);

                // The callbacks run after the push completes, first on the covered page and then
                // on the new popup.
                PageUtilities.OnNavigatedFrom(previousPage, newParameters);
                PageUtilities.OnNavigatedTo(popupPage, newParameters);
                return;
            }

            // The open popups are closed without notifying the page beneath, because the base
            // navigation then moves away from that page.
            await CloseAllPopupsAsync(parameters, navigateToPageBelow: false);
            await base.NavigateInternalAsync(name, parameters, useModalNavigation, animated);
        }

        protected override async Task GoBackInternalAsync(INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            var popupPage = _popupNavigation.PopupStack.LastOrDefault();
            if (popupPage == null)
            {
                await base.GoBackInternalAsync(parameters, useModalNavigation, animated);
                return;
            }

            await _popupNavigation.RemovePageAsync(popupPage, animated);
            // CurrentPage is read after the removal, so the callback goes to the popup or page now
            // on top.
            LeavePopup(popupPage, parameters, CurrentPage);
        }

        protected override async Task GoBackToRootInternalAsync(INavigationParameters parameters)
        {
            if (_popupNavigation.PopupStack.Count == 0)
            {
                await base.GoBackToRootInternalAsync(parameters);
                return;
            }

            // With popups open, this closes only the popups and leaves the page stack under them
            // as it is.
            await CloseAllPopupsAsync(parameters, navigateToPageBelow: true);
        }

        private async Task CloseAllPopupsAsync(INavigationParameters parameters, bool navigateToPageBelow)
        {
            // The snapshot is taken top first, before PopAllAsync empties the stack, so the popups
            // are left from the top down.
            var popupPages = _popupNavigation.PopupStack.Reverse().ToList();
            if (popupPages.Count == 0)
            {
                return;
            }

            await _popupNavigation.PopAllAsync(false);
            foreach (var popupPage in popupPages)
            {
                LeavePopup(popupPage, parameters, null);
            }

            if (navigateToPageBelow)
            {
                // Only the go-to-root path notifies the uncovered page, once, after every popup is
                // gone.
                PageUtilities.OnNavigatedTo(CurrentPage, new NavigationParameters(parameters, NavigationMode.Back));
            }
        }

        private static void LeavePopup(PopupPage popupPage, INavigationParameters parameters, Page pageBelow)
        {
            // The same Back-mode parameters go to both callbacks, and the popup is destroyed only
            // after its navigated-from call.
            var backParameters = new NavigationParameters(parameters, NavigationMode.Back);
            PageUtilities.OnNavigatedFrom(popupPage, backParameters);
            PageUtilities.OnNavigatedTo(pageBelow, backParameters);
            PageUtilities.DestroyPage(popupPage);
        }
    }
}
