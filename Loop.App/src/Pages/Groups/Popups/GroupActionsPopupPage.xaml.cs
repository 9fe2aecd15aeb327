/*
 * Popup page code-behind whose constructor only builds its layout, which is declared in XAML and
 * compiled at build time.
 */
using System.CodeDom.Compiler;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Groups.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupActionsPopupPage : BasePopupPage
    {
        public GroupActionsPopupPage()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
