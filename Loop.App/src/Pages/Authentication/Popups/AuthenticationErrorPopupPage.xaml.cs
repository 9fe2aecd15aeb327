/*
 * Code-behind for a popup page derived from BasePopupPage; its XAML is compiled at build time, and
 * the class only loads that markup.
 */
using System.CodeDom.Compiler;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Loop.App.ViewModels.Authentication.Popups;

using Loop.Presentation;

namespace Loop.App.Pages.Authentication.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthenticationErrorPopupPage : BasePopupPage
    {
        #region Lifecycle

        public AuthenticationErrorPopupPage()
        {
            // InitializeComponent, generated from the XAML, builds the page's visual tree; without
            // it the popup shows nothing.
            InitializeComponent();
        }

        #endregion
    }
}
