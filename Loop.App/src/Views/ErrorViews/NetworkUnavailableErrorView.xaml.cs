/*
 * Code-behind for a Xamarin.Forms view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.ErrorViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NetworkUnavailableErrorView : ContentView
    {
        public NetworkUnavailableErrorView()
        {
            // Builds the child elements defined in the XAML.
            InitializeComponent();
        }
    }
}
