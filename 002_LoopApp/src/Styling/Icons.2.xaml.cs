using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Styling/Icons.xaml")]
    public partial class Icons : Xamarin.Forms.ResourceDictionary
    {
        private void __InitComponentRuntime()
        {
            // Fills this dictionary by parsing Icons markup when the app runs.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(Icons));
        }
    }
}
