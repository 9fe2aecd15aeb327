/*
 * A resource dictionary compiled from its paired XAML, whose constructor loads the entries that
 * XAML declares.
 */
namespace Loop.App.Styling
{
    using Xamarin.Forms;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class UnconnectedStyles : Xamarin.Forms.ResourceDictionary
    {
        public UnconnectedStyles()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
