/*
 * Loads a XAML-defined resource dictionary and publishes the latest constructed instance through a
 * static property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Colors : ResourceDictionary
    {
        public Colors()
		{
			InitializeComponent();
            // Set after loading, so Current is null until first construction; each later instance
            // replaces it.
            Current = this;
		}

        public static ResourceDictionary Current { get; private set; }
    }
}
