/*
 * Resource dictionary whose styles come from XAML compiled at build time.
 */
namespace Loop.App.Styling {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationStyles : ResourceDictionary {
        public RegistrationStyles() {
            // Fills this dictionary from its XAML; without this call it stays empty.
            InitializeComponent();
        }
    }
}
