/*
 * Builds the template's layout from its paired XAML through InitializeComponent when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Connections
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectedPersonDataTemplate : DataTemplate
    {
        public ConnectedPersonDataTemplate()
        {
            InitializeComponent();
        }
    }
}
