/*
 * Icon resource dictionary loaded from its XAML; each new instance replaces the one exposed
 * through the static Current property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Icons : ResourceDictionary
    {
        public Icons()
        {
            InitializeComponent();
            // Assigned after loading, so Current is set only to an already populated dictionary.
            Current = this;
        }

        public static ResourceDictionary Current { get; private set; }

        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(Icons));
        }
    }
}
