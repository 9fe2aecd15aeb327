/*
 * Loads the XAML-defined font resources and publishes the latest constructed dictionary through a
 * static property.
 */
using Microsoft.Extensions.Hosting;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Fonts : ResourceDictionary
    {
        public static ResourceDictionary Current { get; private set; }

        public Fonts()
        {
            InitializeComponent();

            // Null until a first instance finishes InitializeComponent; each later construction
            // replaces it.
            Current = this;
        }
    }
}
