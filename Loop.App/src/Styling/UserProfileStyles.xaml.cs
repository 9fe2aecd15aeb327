/*
 * Code-behind for a XAML resource dictionary whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfileStyles : ResourceDictionary
    {
        public UserProfileStyles()
        {
            // Fills this dictionary with the resources declared in its XAML.
            InitializeComponent();
        }
    }
}
