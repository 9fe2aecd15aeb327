/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time; it adds nothing
 * beyond loading that markup.
 */
using Loop.App.Views.Common;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Connections
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlockedConnectionsPage : BaseContentPage
    {
        public BlockedConnectionsPage()
        {
            // Builds the controls declared in the XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
