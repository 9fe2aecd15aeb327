/*
 * A content page with no behaviour of its own in code; the constructor only builds the view from
 * the XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnconnectedNotificationsPage : BaseContentPage
    {
        /// <summary>
        /// Its view model is UnconnectedNotificationsViewModel.
        /// </summary>
        public UnconnectedNotificationsPage()
        {
            InitializeComponent();
        }
    }
}
