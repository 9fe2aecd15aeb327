/*
 * Extends the Xamarin.Forms application so the framework can find the visible page and pass app
 * events to it. The app keeps its own stack of modal pages by handling its own modal events.
 * CurrentPage starts from the top modal, or MainPage when no modal is open, and then unwraps the
 * selected tab and any NavigationPage. InitializeFrameworkServices must run with the built service
 * provider so that navigation, popup and main-thread services receive this app. For a hardware
 * back press, ModalPopping records a target page and ModalPopped hands it to
 * PageUtilities.HandleSystemGoBack.
 */
using System.Collections.Generic;
using Loop.Framework.AppModel;
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Navigation;
using Loop.Framework.Core.Threading;
using Loop.Framework.Ioc;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using IApplicationProvider = Loop.Framework.AppModel.IApplicationProvider;

namespace Loop.Framework
{
    public abstract class BaseApp : Application, IApplicationProvider, IApplicationProvider<Page>
    {
        /// <summary>
        /// Target page recorded for a hardware-back modal pop, or null when no such pop is in
        /// progress.
        /// </summary>
        private Page _previousPage;

        public Page CurrentPage => FindCurrentPage();

        /// <summary>
        /// Copies the app's modal stack as seen through its own events; a modal pushed before the
        /// constructor subscribed would be missing from it.
        /// </summary>
        private readonly Stack<Page> _modalPages = new Stack<Page>();

        public BaseApp()
        {
            // The handlers are attached in the constructor so the stack matches every modal pushed
            // later.
            ModalPushed += App_ModalPushed;
            ModalPopping += App_ModalPopping;
            ModalPopped += App_ModalPopped;
        }

        public static void InstallFrameworkServices(IServiceCollection services)
        {
            new ServiceInstaller().Install(services);
        }

        protected void InitializeFrameworkServices(System.IServiceProvider serviceProvider)
        {
            MainThreadHelper.Instance = serviceProvider.GetRequiredService<IMainThread>();

            // The "as" casts give null when a different implementation is registered, and "?."
            // then skips that initialization; GetRequiredService still throws if nothing is
            // registered.
            var pageNavigationService = serviceProvider.GetRequiredService<INavigationService>() as PageNavigationService;
            pageNavigationService?.Initialize(this, serviceProvider);

            // GetService returns null when no analytics service is registered.
            pageNavigationService?.InitializeAnalytics(serviceProvider.GetService<Core.Analytics.INavigationAnalytics>());

            (serviceProvider.GetRequiredService<Popups.IPopupPageBehaviorFactory>() as Popups.PopupPageBehaviorFactory)
                ?.Initialize(this);

            (serviceProvider.GetRequiredService<IPopupNavigationService>() as Popups.PopupPageNavigationService)
                ?.Initialize(this, serviceProvider);
        }

        protected override void OnSleep()
        {
            base.OnSleep();

            InvokeViewAndViewModelAction<IApplicationLifecycleAware>(x => x.OnSleep());
        }

        protected override void OnResume()
        {
            base.OnResume();

            InvokeViewAndViewModelAction<IApplicationLifecycleAware>(x => x.OnResume());
        }

        protected void InvokeViewAndViewModelAction<T>(System.Action<T> action) where T : class
        {
            // Sleep and resume events that arrive before MainPage is set are ignored.
            if (MainPage != null)
            {
                PageUtilities.InvokeViewAndViewModelAction(PageUtilities.GetCurrentPage(MainPage), action);
            }
        }

        private void App_ModalPushed(object sender, ModalPushedEventArgs e)
        {
            _modalPages.Push(e.Modal);
        }

        private void App_ModalPopped(object sender, ModalPoppedEventArgs e)
        {
            // Removes the top entry to match the Push in App_ModalPushed.
            _modalPages.Pop();

            if (PageNavigationService.NavigationSource == PageNavigationSource.DevicePhysicalBack)
            {
                PageUtilities.HandleSystemGoBack(e.Modal, _previousPage);
                _previousPage = null;
            }
        }

        private void App_ModalPopping(object sender, ModalPoppingEventArgs e)
        {
            if (PageNavigationService.NavigationSource == PageNavigationSource.DevicePhysicalBack)
            {
                // Only hardware back sets this target, while the modal is still on the stack.
                // App_ModalPopped, which follows, reads it and then clears it.
                _previousPage = PageUtilities.GetOnNavigatedToTarget(e.Modal, MainPage, true);
            }
        }

        /// <summary>
        /// For example, with no modals and a TabbedPage whose selected tab is a NavigationPage,
        /// this returns that NavigationPage's CurrentPage. Only one level is unwrapped, so a
        /// TabbedPage inside a NavigationPage is returned as it is.
        /// </summary>
        private Page FindCurrentPage()
        {
            var result = _modalPages.Count > 0 ?
                _modalPages.Peek() :
                MainPage;

            if (result is TabbedPage tabbedPage)
            {
                var currentTabPage = tabbedPage.CurrentPage;

                if (currentTabPage is NavigationPage navPage)
                {
                    return navPage.CurrentPage;
                }

                return currentTabPage;
            }

            if (result is NavigationPage navigationPage)
            {
                return navigationPage.CurrentPage;
            }

            return result;
        }

        #region IApplicationProvider<Page>
        /// <summary>
        /// Explicit implementation that reads and writes Application.MainPage.
        /// </summary>
        Page IApplicationProvider<Page>.MainPage
        {
            get => MainPage;
            set => MainPage = value;
        }
        #endregion
    }
}
