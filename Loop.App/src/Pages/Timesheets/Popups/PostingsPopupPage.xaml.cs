/*
 * Popup page deriving from BasePopupPage that adds nothing beyond loading its compiled XAML
 * layout.
 */
using Loop.App.Animations;
using Loop.App.Converters;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostingsPopupPage : BasePopupPage
    {
        public PostingsPopupPage()
        {
            // Named XAML elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
