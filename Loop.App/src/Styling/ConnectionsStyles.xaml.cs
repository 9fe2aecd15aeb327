/*
 * Resource dictionary compiled at build time, filled from its paired XAML markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectionsStyles : ResourceDictionary
    {
        public ConnectionsStyles()
        {
            // Loads the XAML-defined entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
