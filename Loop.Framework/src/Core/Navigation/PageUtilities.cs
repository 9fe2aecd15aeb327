using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// Finding the page on screen, and calling the navigation hooks on a page and its view model.
    /// </summary>
    public static class PageUtilities
    {
        /// <summary>
        /// Calls the action on the view when it is a T and on its own view model when that is a T
        /// (a binding context inherited from the parent belongs to the parent).
        /// </summary>
        public static void InvokeViewAndViewModelAction<T>(object view, Action<T> action) where T : class
        {
            if (view is T viewAsT)
            {
                action(viewAsT);
            }

            if (OwnViewModel(view) is T viewModelAsT)
            {
                action(viewModelAsT);
            }
        }

        public static async Task InvokeViewAndViewModelActionAsync<T>(object view, Func<T, Task> action) where T : class
        {
            if (view is T viewAsT)
            {
                await action(viewAsT);
            }

            if (OwnViewModel(view) is T viewModelAsT)
            {
                await action(viewModelAsT);
            }
        }

        private static object OwnViewModel(object view)
        {
            if (!(view is BindableObject bindable) || bindable.BindingContext == null || ReferenceEquals(bindable.BindingContext, view))
            {
                return null;
            }

            var inherited = view is Element element && ReferenceEquals(element.Parent?.BindingContext, bindable.BindingContext);
            return inherited ? null : bindable.BindingContext;
        }

        /// <summary>
        /// The page the user sees: the top modal page, or the main page, unwrapped through the
        /// current page of navigation, tabbed and flyout pages.
        /// </summary>
        public static Page GetCurrentPage(Page mainPage)
        {
            if (mainPage == null)
            {
                return null;
            }

            var modal = mainPage.Navigation.ModalStack.LastOrDefault();
            return GetDisplayedPage(modal ?? mainPage);
        }

        /// <summary>
        /// The page shown inside a container page (itself for any other page).
        /// </summary>
        public static Page GetDisplayedPage(Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage when navigationPage.CurrentPage != null:
                    return GetDisplayedPage(navigationPage.CurrentPage);
                case TabbedPage tabbedPage when tabbedPage.CurrentPage != null:
                    return GetDisplayedPage(tabbedPage.CurrentPage);
                case CarouselPage carouselPage when carouselPage.CurrentPage != null:
                    return GetDisplayedPage(carouselPage.CurrentPage);
                case FlyoutPage flyoutPage when flyoutPage.Detail != null:
                    return GetDisplayedPage(flyoutPage.Detail);
                default:
                    return page;
            }
        }

        /// <summary>
        /// The page that is on screen once the given page has been removed: the page below it on
        /// its navigation page, or, for a modal page, the page below the modal.
        /// </summary>
        public static Page GetOnNavigatedToTarget(Page page, Page mainPage, bool useModalNavigation)
        {
            if (useModalNavigation)
            {
                var modalStack = mainPage?.Navigation.ModalStack;
                if (modalStack == null)
                {
                    return null;
                }

                // A page still on the modal stack shows the one below it; a page already removed
                // shows the top of what is left.
                var index = modalStack.ToList().IndexOf(page);
                var below = index > 0 ? modalStack[index - 1] : index == 0 ? mainPage : modalStack.LastOrDefault() ?? mainPage;
                return GetDisplayedPage(below);
            }

            if (page?.Parent is NavigationPage navigationPage)
            {
                var stack = navigationPage.Navigation.NavigationStack.ToList();
                var index = stack.IndexOf(page);
                return index > 0 ? GetDisplayedPage(stack[index - 1]) : null;
            }

            return null;
        }

        /// <summary>
        /// The device removed a page without the navigation service: the removed page is left and
        /// destroyed, and the page now on screen is navigated to.
        /// </summary>
        public static void HandleSystemGoBack(Page previousPage, Page currentPage)
        {
            var parameters = new NavigationParameters(null, NavigationMode.Back);
            OnNavigatedFrom(previousPage, parameters);
            OnNavigatedTo(currentPage, parameters);
            DestroyPage(previousPage);
        }

        /// <summary>
        /// Calls OnNavigatedFrom on the page, then on the page it shows when it is a container.
        /// </summary>
        public static void OnNavigatedFrom(Page page, INavigationParameters parameters) =>
            InvokeOnDisplayedPages(page, x => x.OnNavigatedFrom(parameters));

        /// <summary>
        /// Calls OnNavigatedTo on the page, then on the page it shows when it is a container.
        /// </summary>
        public static void OnNavigatedTo(Page page, INavigationParameters parameters) =>
            InvokeOnDisplayedPages(page, x => x.OnNavigatedTo(parameters));

        private static void InvokeOnDisplayedPages(Page page, Action<INavigatedAware> action)
        {
            for (; page != null; page = GetChildDisplayedPage(page))
            {
                InvokeViewAndViewModelAction(page, action);
            }
        }

        /// <summary>
        /// Calls Initialize and InitializeAsync on a new page and on every page it contains.
        /// </summary>
        public static async Task InitializePageAsync(Page page, INavigationParameters parameters)
        {
            InvokeViewAndViewModelAction<IInitialize>(page, x => x.Initialize(parameters));
            await InvokeViewAndViewModelActionAsync<IInitializeAsync>(page, x => x.InitializeAsync(parameters));

            foreach (var child in GetChildPages(page))
            {
                await InitializePageAsync(child, parameters);
            }
        }

        /// <summary>
        /// Destroys the page, the pages it contains, and its view model, and clears its binding
        /// context so the view model is no longer referenced.
        /// </summary>
        public static void DestroyPage(Page page)
        {
            if (page == null)
            {
                return;
            }

            foreach (var child in GetChildPages(page).ToList())
            {
                DestroyPage(child);
            }

            InvokeViewAndViewModelAction<IDestructible>(page, x => x.Destroy());
            page.Behaviors.Clear();
            page.BindingContext = null;
        }

        public static Page[] GetChildPages(Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage:
                    return navigationPage.Navigation.NavigationStack.ToArray();
                case TabbedPage tabbedPage:
                    return tabbedPage.Children.ToArray();
                case CarouselPage carouselPage:
                    return carouselPage.Children.ToArray();
                case FlyoutPage flyoutPage:
                    return new[] { flyoutPage.Flyout, flyoutPage.Detail }.Where(x => x != null).ToArray();
                default:
                    return Array.Empty<Page>();
            }
        }

        private static Page GetChildDisplayedPage(Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage:
                    return navigationPage.CurrentPage;
                case TabbedPage tabbedPage:
                    return tabbedPage.CurrentPage;
                case CarouselPage carouselPage:
                    return carouselPage.CurrentPage;
                case FlyoutPage flyoutPage:
                    return flyoutPage.Detail;
                default:
                    return null;
            }
        }
    }
}
