using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Loop.Framework.Behaviors.Navigation;
using Loop.Framework.Core.Analytics;
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Threading;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;

namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// Navigation by route over the application's main page: pages and view models come from the
    /// container by their NavigationRegistry key, the view model becomes the page's binding
    /// context, and the parameters reach the hooks of both (initialise, navigated to and from,
    /// destroy).
    /// </summary>
    public class PageNavigationService : INavigationService
    {
        private const string GoBackSegment = "..";

        private INavigationAnalytics _navigationAnalytics;

        /// <summary>
        /// DevicePhysicalBack except while the service itself changes the pages, so a pop seen
        /// outside a navigation call came from the device's back button.
        /// </summary>
        public static PageNavigationSource NavigationSource { get; protected set; } = PageNavigationSource.DevicePhysicalBack;

        /// <summary>
        /// The navigations under way (on the main thread); they can overlap, so the source goes
        /// back to DevicePhysicalBack when the last one ends rather than to what one of them saw.
        /// </summary>
        private static int _navigationsRunning;

        protected IApplicationProvider<Page> ApplicationProvider { get; private set; }

        protected IServiceProvider ServiceProvider { get; private set; }

        protected Page MainPage => ApplicationProvider?.MainPage;

        public virtual Page CurrentPage => PageUtilities.GetCurrentPage(MainPage);

        public void Initialize(IApplicationProvider<Page> applicationProvider, IServiceProvider serviceProvider)
        {
            ApplicationProvider = applicationProvider;
            ServiceProvider = serviceProvider;
        }

        public void InitializeAnalytics(INavigationAnalytics navigationAnalytics)
        {
            _navigationAnalytics = navigationAnalytics;
        }

        public bool HasMainPage() => MainPage != null;

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return RunNavigationAsync(name, () => NavigateInternalAsync(name, parameters, useModalNavigation, animated));
        }

        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return RunNavigationAsync(GoBackSegment, () => GoBackInternalAsync(parameters, useModalNavigation, animated));
        }

        internal Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters)
        {
            return RunNavigationAsync("/", () => GoBackToRootInternalAsync(parameters));
        }

        internal Task<INavigationResult> SelectTabAsync(string name)
        {
            return RunNavigationAsync(name, () =>
            {
                var tabbedPage = FindTabbedPage(MainPage?.Navigation.ModalStack.LastOrDefault() ?? MainPage)
                    ?? throw new InvalidOperationException("No tabbed page is on screen.");
                var tab = tabbedPage.Children.FirstOrDefault(x => GetKey(x) == name || GetKey((x as NavigationPage)?.RootPage) == name)
                    ?? throw new ArgumentException($"The tabbed page has no tab {name}.");
                tabbedPage.CurrentPage = tab;
                return Task.CompletedTask;
            });
        }

        internal Task TrackAlsatoEvent(string name, Dictionary<string, object> values)
        {
            return _navigationAnalytics?.TrackAlsatoEvent(name, values) ?? Task.CompletedTask;
        }

        protected virtual async Task NavigateInternalAsync(string name, INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("A route is required.", nameof(name));
            }

            var segments = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var backSteps = segments.TakeWhile(x => x == GoBackSegment).Count();
            segments = segments.Skip(backSteps).ToList();

            if (name.StartsWith("/", StringComparison.Ordinal))
            {
                await ResetMainPageAsync(segments, parameters);
                return;
            }

            var removed = new List<Page>();
            for (var i = 0; i < backSteps; i++)
            {
                var page = await PopOneAsync(useModalNavigation, animated && i == backSteps - 1 && segments.Count == 0);
                removed.Add(page ?? throw new InvalidOperationException("There is no page to go back to."));
            }

            if (segments.Count == 0)
            {
                var backParameters = new NavigationParameters(parameters, NavigationMode.Back);
                removed.ForEach(x => PageUtilities.OnNavigatedFrom(x, backParameters));
                PageUtilities.OnNavigatedTo(CurrentPage, backParameters);
                removed.ForEach(PageUtilities.DestroyPage);
                return;
            }

            var previousPage = removed.FirstOrDefault() ?? CurrentPage;
            var newParameters = new NavigationParameters(parameters, NavigationMode.New);
            var pages = await CreatePagesAsync(segments, newParameters);

            await PushAsync(pages, useModalNavigation, animated);

            PageUtilities.OnNavigatedFrom(previousPage, newParameters);
            PageUtilities.OnNavigatedTo(pages[0], newParameters);
            removed.ForEach(PageUtilities.DestroyPage);
        }

        protected virtual async Task GoBackInternalAsync(INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            var removed = await PopOneAsync(useModalNavigation, animated)
                ?? throw new InvalidOperationException("There is no page to go back to.");

            var backParameters = new NavigationParameters(parameters, NavigationMode.Back);
            PageUtilities.OnNavigatedFrom(removed, backParameters);
            PageUtilities.OnNavigatedTo(CurrentPage, backParameters);
            PageUtilities.DestroyPage(removed);
        }

        /// <summary>
        /// Removes every page above the root of the navigation page on screen.
        /// </summary>
        protected virtual async Task GoBackToRootInternalAsync(INavigationParameters parameters)
        {
            var navigationPage = FindNavigationPage(CurrentPage)
                ?? throw new InvalidOperationException("The page on screen is not on a navigation page.");
            var removed = navigationPage.Navigation.NavigationStack.Skip(1).Reverse().ToList();

            await navigationPage.PopToRootAsync(false);

            var backParameters = new NavigationParameters(parameters, NavigationMode.Back);
            removed.ForEach(x => PageUtilities.OnNavigatedFrom(x, backParameters));
            PageUtilities.OnNavigatedTo(CurrentPage, backParameters);
            removed.ForEach(PageUtilities.DestroyPage);
        }

        /// <summary>
        /// Creates the page registered under the key, with its view model as binding context and the
        /// behaviours of the page behaviour factory attached; pages that it declares itself (the
        /// tabs of a tabbed page) get their registered view models too.
        /// </summary>
        protected virtual Page CreatePage(string key)
        {
            var mapping = NavigationRegistry.GetPageViewModelMapping(key);
            var page = (Page)(ServiceProvider.GetService(mapping.Key) ?? ActivatorUtilities.CreateInstance(ServiceProvider, mapping.Key));
            ConfigurePage(page, mapping.Value);
            return page;
        }

        protected void ConfigurePage(Page page, Type viewModelType)
        {
            if (viewModelType != null && !viewModelType.IsInstanceOfType(page.BindingContext))
            {
                page.BindingContext = ServiceProvider.GetService(viewModelType) ?? ActivatorUtilities.CreateInstance(ServiceProvider, viewModelType);
            }

            ServiceProvider.GetService<IPageBehaviorFactory>()?.ApplyPageBehaviors(page);

            foreach (var child in PageUtilities.GetChildPages(page))
            {
                var childViewModelType = child.IsSet(BindableObject.BindingContextProperty) ? null : NavigationRegistry.GetViewModelType(child);
                ConfigurePage(child, childViewModelType);
            }
        }

        /// <summary>
        /// Replaces the main page with the pages of an absolute route; the modal pages and the
        /// pages of the old main page are left and destroyed.
        /// </summary>
        private async Task ResetMainPageAsync(List<string> segments, INavigationParameters parameters)
        {
            if (segments.Count == 0)
            {
                throw new ArgumentException("An absolute route needs at least one page.");
            }

            var oldPages = new List<Page>();
            while (MainPage != null && MainPage.Navigation.ModalStack.Count > 0)
            {
                oldPages.Add(await MainPage.Navigation.PopModalAsync(false));
            }

            if (MainPage != null)
            {
                oldPages.Add(MainPage);
            }

            var newParameters = new NavigationParameters(parameters, NavigationMode.New);
            var pages = await CreatePagesAsync(segments, newParameters);
            var root = pages[0];
            await PushFollowingAsync(pages);
            ApplicationProvider.MainPage = root;

            oldPages.ForEach(x => PageUtilities.OnNavigatedFrom(x, newParameters));
            PageUtilities.OnNavigatedTo(root, newParameters);
            oldPages.ForEach(PageUtilities.DestroyPage);
        }

        private async Task<List<Page>> CreatePagesAsync(List<string> segments, INavigationParameters parameters)
        {
            var pages = new List<Page>();
            foreach (var segment in segments)
            {
                var page = CreatePage(segment);
                await PageUtilities.InitializePageAsync(page, parameters);
                pages.Add(page);
            }

            return pages;
        }

        /// <summary>
        /// Shows the new pages: the first becomes the main page when there is none, goes on the
        /// modal stack when asked or when it is a navigation page or no navigation page holds the
        /// page on screen, else is pushed on that navigation page; the pages after it are pushed on
        /// the navigation page that the first one is or sits in.
        /// </summary>
        private async Task PushAsync(List<Page> pages, bool? useModalNavigation, bool animated)
        {
            var first = pages[0];
            var hostNavigationPage = FindNavigationPage(CurrentPage);

            if (MainPage == null)
            {
                ApplicationProvider.MainPage = first;
            }
            else if (useModalNavigation == true || first is NavigationPage || hostNavigationPage == null)
            {
                await MainPage.Navigation.PushModalAsync(first, animated);
            }
            else
            {
                await hostNavigationPage.PushAsync(first, animated);
            }

            await PushFollowingAsync(pages);
        }

        /// <summary>
        /// Pushes the pages after the first on the navigation page that the first one is or sits in.
        /// </summary>
        private static async Task PushFollowingAsync(List<Page> pages)
        {
            var navigationPage = pages[0] as NavigationPage ?? FindNavigationPage(pages[0]);
            foreach (var page in pages.Skip(1))
            {
                if (navigationPage == null)
                {
                    throw new InvalidOperationException($"{GetKey(pages[0])} is not on a navigation page, so no page can follow it.");
                }

                await navigationPage.PushAsync(page, false);
            }
        }

        /// <summary>
        /// The navigation page nearest above the page.
        /// </summary>
        protected static NavigationPage FindNavigationPage(Page page)
        {
            var parent = page?.Parent;
            while (parent != null && !(parent is NavigationPage))
            {
                parent = parent.Parent;
            }

            return parent as NavigationPage;
        }

        /// <summary>
        /// Removes the page on screen: from its navigation page when it is not the first page there
        /// and modal navigation is not asked for, else the top modal page. Null when neither exists.
        /// </summary>
        protected virtual async Task<Page> PopOneAsync(bool? useModalNavigation, bool animated)
        {
            var current = CurrentPage;
            if (useModalNavigation != true && FindNavigationPage(current) is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1)
            {
                return await navigationPage.PopAsync(animated);
            }

            if (useModalNavigation != false && MainPage != null && MainPage.Navigation.ModalStack.Count > 0)
            {
                return await MainPage.Navigation.PopModalAsync(animated);
            }

            return null;
        }

        protected static string GetKey(Page page) => page == null ? null : NavigationRegistry.GetKey(page) ?? page.GetType().Name;

        private static TabbedPage FindTabbedPage(Page page)
        {
            while (page != null)
            {
                switch (page)
                {
                    case TabbedPage tabbedPage:
                        return tabbedPage;
                    case NavigationPage navigationPage:
                        page = navigationPage.RootPage;
                        break;
                    case FlyoutPage flyoutPage:
                        page = flyoutPage.Detail;
                        break;
                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs a navigation on the main thread with NavigationSource set to the service, reports it
        /// to the navigation analytics, and turns a failure into a failed result.
        /// </summary>
        private async Task<INavigationResult> RunNavigationAsync(string route, Func<Task> navigation)
        {
            var mainThread = MainThreadHelper.Instance;
            if (mainThread != null && !mainThread.IsMainThread)
            {
                var completion = new TaskCompletionSource<INavigationResult>(TaskCreationOptions.RunContinuationsAsynchronously);
                mainThread.BeginInvokeOnMainThread(async () => completion.SetResult(await RunNavigationAsync(route, navigation)));
                return await completion.Task;
            }

            var from = GetKey(CurrentPage);
            var stopwatch = Stopwatch.StartNew();
            var result = new NavigationResult { Success = true };

            _navigationsRunning++;
            NavigationSource = PageNavigationSource.NavigationService;
            try
            {
                await navigation();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Navigation to {route} failed: {ex}");
                result = new NavigationResult { Success = false, Exception = ex };
            }
            finally
            {
                if (--_navigationsRunning == 0)
                {
                    NavigationSource = PageNavigationSource.DevicePhysicalBack;
                }
            }

            _navigationAnalytics?.TrackNavigationEvent(from, route, stopwatch.ElapsedMilliseconds.ToString(), result.Exception?.Message);
            return result;
        }
    }
}
