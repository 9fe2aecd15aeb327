/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Loop.App.Styling {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupStyles : ResourceDictionary {
        public PopupStyles() {
            // Loads the XAML-declared resources; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
