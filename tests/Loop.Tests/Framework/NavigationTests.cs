/*
 * Drives the app's page navigation end to end through FrameworkApp. Each test starts an app,
 * navigates by route strings, and then checks the resulting page stack together with the lifecycle
 * calls that each page's RecordingViewModel recorded. A route that starts with a slash replaces
 * the main page; any other route is pushed onto the current stack. The recorded calls (Initialize,
 * To:New, From, To:Back, Destroy) fix the order in which a page is set up, entered, left and torn
 * down. Going back is exercised from the service, from the device back button, from a modal pop
 * and from the static Rg.Plugins.Popup stack.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xunit;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;

namespace Loop.Tests.Framework
{
    public class NavigationTests
    {
        /// <summary>
        /// The cast throws if a page's binding context is any other type, so a page wired to a
        /// different view model fails the test at once.
        /// </summary>
        private static RecordingViewModel ViewModelOf(Page page) => (RecordingViewModel)page.BindingContext;

        [Fact]
        public async Task Navigates_by_route_with_parameters_and_back()
        {
            var app = await FrameworkApp.StartAsync();

            // The leading slash makes the route absolute, so the main page becomes a
            // NavigationPage with Home as its root; the relative Detail route below is then pushed
            // onto that stack.
            await app.Navigation.NavigateAsync($"/{nameof(NavigationPage)}/{FrameworkApp.Home}");
            var home = app.CurrentPage;
            // These parameters must reach the detail view model, which is expected to be
            // initialised first and only then told it was navigated to as a new page.
            var result = await app.Navigation.NavigateAsync(FrameworkApp.Detail, new NavigationParameters { { "id", 7 } });
            var detail = app.CurrentPage;
            var detailViewModel = ViewModelOf(detail);

            Assert.True(result.Success);
            Assert.IsType<NavigationPage>(app.MainPage);
            Assert.Equal(new[] { home, detail }, app.MainPage.Navigation.NavigationStack);
            Assert.Equal(new[] { "Initialize", "To:New" }, detailViewModel.Calls);
            Assert.Equal(7, detailViewModel.LastParameters.GetValue<int>("id"));

            // Going back pops Detail, and the parameters given here go to the page that is
            // revealed, not to the one that is left.
            await app.Navigation.GoBackAsync(new NavigationParameters { { "saved", true } });

            Assert.Same(home, app.CurrentPage);
            // Home's first two calls come from its own creation, From was recorded when Detail was
            // pushed over it, and To:Back carries the saved flag.
            Assert.Equal(new[] { "Initialize", "To:New", "From", "To:Back" }, ViewModelOf(home).Calls);
            Assert.True(ViewModelOf(home).LastParameters.GetValue<bool>("saved"));
            // The popped page's view model is destroyed last, and the page drops its binding
            // context.
            Assert.Equal("Destroy", detailViewModel.Calls.Last());
            Assert.Null(detail.BindingContext);
        }

        [Fact]
        public async Task An_absolute_route_replaces_the_main_page_and_destroys_the_old_pages()
        {
            var app = await FrameworkApp.StartAsync();
            // Three segments build a NavigationPage that holds Home and then Detail, so both view
            // models are captured before the stack is replaced.
            await app.Navigation.NavigateAsync($"/{nameof(NavigationPage)}/{FrameworkApp.Home}/{FrameworkApp.Detail}");
            var oldViewModels = app.MainPage.Navigation.NavigationStack.Select(ViewModelOf).ToList();

            // An absolute route with no NavigationPage segment makes Home itself the main page,
            // and every page of the previous stack must then be destroyed.
            await app.Navigation.NavigateAsync($"/{FrameworkApp.Home}");

            Assert.IsType<FrameworkApp.HomePage>(app.MainPage);
            Assert.All(oldViewModels, x => Assert.Equal("Destroy", x.Calls.Last()));
        }

        [Fact]
        public async Task The_device_back_button_leaves_and_destroys_the_page_it_pops()
        {
            var app = await FrameworkApp.StartAsync();
            await app.Navigation.NavigateAsync($"/{nameof(NavigationPage)}/{FrameworkApp.Home}/{FrameworkApp.Detail}");
            var home = ViewModelOf(app.MainPage.Navigation.NavigationStack[0]);
            var detail = ViewModelOf(app.CurrentPage);

            // The press is raised on the main thread without calling the navigation service, yet
            // the popped page must still get From and Destroy.
            await app.OnMainThread(() => app.MainPage.SendBackButtonPressed());

            Assert.Equal(new[] { "Initialize", "To:New", "From", "Destroy" }, detail.Calls);
            Assert.Equal("To:Back", home.Calls.Last());
            // NavigationSource is static, so it reflects the last navigation in the process; here
            // it must name the physical back button.
            Assert.Equal(PageNavigationSource.DevicePhysicalBack, PageNavigationService.NavigationSource);
        }

        [Fact]
        public async Task The_device_back_button_on_a_modal_page_navigates_back_to_the_page_below()
        {
            var app = await FrameworkApp.StartAsync();
            await app.Navigation.NavigateAsync($"/{nameof(NavigationPage)}/{FrameworkApp.Home}");
            var home = ViewModelOf(app.CurrentPage);
            // useModalNavigation pushes Detail modally above the NavigationPage instead of onto
            // its stack.
            await app.Navigation.NavigateAsync(FrameworkApp.Detail, useModalNavigation: true);
            var modal = ViewModelOf(app.CurrentPage);

            // The modal is popped through Xamarin.Forms directly, bypassing the navigation
            // service, yet the modal must still be left and destroyed and Home told it was
            // returned to.
            await app.OnMainThread(() => app.MainPage.Navigation.PopModalAsync());

            Assert.Equal(new[] { "Initialize", "To:New", "From", "Destroy" }, modal.Calls);
            Assert.Equal("To:Back", home.Calls.Last());
            Assert.Same(app.MainPage.Navigation.NavigationStack[0], app.CurrentPage);
        }

        [Fact]
        public async Task A_popup_route_opens_a_popup_above_the_page_and_back_closes_it()
        {
            var app = await FrameworkApp.StartAsync();
            await app.Navigation.NavigateAsync($"/{nameof(NavigationPage)}/{FrameworkApp.Home}");
            var home = ViewModelOf(app.CurrentPage);

            // Popups use the separate popup navigation service and land on the shared
            // Rg.Plugins.Popup stack, which must then hold exactly this one page.
            await app.PopupNavigation.NavigateAsync(FrameworkApp.Popup, new NavigationParameters { { "title", "Hi" } });
            var popup = Assert.IsType<FrameworkApp.TestPopupPage>(Assert.Single(PopupStack.Instance.PopupStack));
            var popupViewModel = ViewModelOf(popup);

            Assert.Equal(new[] { "Initialize", "To:New" }, popupViewModel.Calls);
            Assert.Equal("Hi", popupViewModel.LastParameters.GetValue<string>("title"));
            // The page under a popup is told it was left, just as it is when a page is pushed over
            // it.
            Assert.Equal("From", home.Calls.Last());

            await app.PopupNavigation.GoBackAsync();

            Assert.Empty(PopupStack.Instance.PopupStack);
            // Skip(2) passes over Initialize and To:New; closing the popup must add exactly From
            // and then Destroy.
            Assert.Equal(new[] { "From", "Destroy" }, popupViewModel.Calls.Skip(2));
            Assert.Equal("To:Back", home.Calls.Last());
        }
    }
}
