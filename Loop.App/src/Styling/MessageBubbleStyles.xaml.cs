/*
 * Backs a XAML-defined resource dictionary whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
namespace Loop.App.Styling {
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MessageBubbleStyles : global::Xamarin.Forms.ResourceDictionary {
        public MessageBubbleStyles() {
            // Loads the entries from the paired XAML; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
