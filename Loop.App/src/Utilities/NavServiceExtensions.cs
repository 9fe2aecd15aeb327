/*
 * Both helpers reach the current page by casting the navigation service to PageNavigationService,
 * so they rely on that concrete type. IsHomePage compares that page with HomePage.
 */
namespace Loop.App.Utilities
{
    public static class NavServiceExtensions
    {
        public static Xamarin.Forms.Page CurrentPage(this Loop.Framework.Core.Navigation.INavigationService navigationService)
        {
            return ((Loop.Framework.Core.Navigation.PageNavigationService)navigationService)?.CurrentPage;
        }

        public static bool IsHomePage(this Loop.Framework.Core.Navigation.INavigationService navigationService)
        {
            return navigationService.CurrentPage() is Pages.HomeMenu.HomePage;
        }
    }
}
