/*
 * A Xamarin.Forms data template whose content is defined in its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Connections
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectionInviteDataTemplate : DataTemplate
    {
        public ConnectionInviteDataTemplate()
        {
            // Loads the template content from that XAML, which the class attribute compiles ahead
            // of time.
            InitializeComponent();
        }
    }
}
