/*
 * Code-behind for a XAML-compiled page based on BaseContentPage; it adds no behaviour beyond
 * loading its markup.
 */
using Loop.App.Views.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlockedUserPage : BaseContentPage
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the page's XAML.
        /// </summary>
        public BlockedUserPage() => InitializeComponent();
    }
}
