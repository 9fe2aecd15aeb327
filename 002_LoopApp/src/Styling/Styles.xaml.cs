using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        /// <summary>
        /// Merged into an app's resources, so its styles apply wherever referenced.
        /// </summary>
        public Styles()
        {
            // Loads the XAML-declared styles; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
