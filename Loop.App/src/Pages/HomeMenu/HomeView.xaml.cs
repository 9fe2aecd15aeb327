/*
 * Exposes the home view as a toolbar-bindable content view whose two binding methods pass the
 * toolbar items and the search bar unchanged to the HomeSections element.
 */
using Loop.App.ViewModels.Home;
using Loop.Framework.Core.Abstractions.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeView : ContentView, IToolbarBindable
    {
        public void BindToolbarItems(ToolbarItem primary, ToolbarItem secondary0, ToolbarItem secondary1)
        {
            HomeSections.BindToolbarItems(primary, secondary0, secondary1);
        }

        public void BindSearchBar(SearchBar searchBar)
        {
            HomeSections.BindSearchBar(searchBar);
        }
    }
}
