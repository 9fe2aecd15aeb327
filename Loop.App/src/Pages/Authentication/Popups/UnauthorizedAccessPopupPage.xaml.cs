/*
 * A popup page built on BasePopupPage whose layout comes from compiled XAML markup, with no code
 * of its own.
 */
using Loop.App.Utilities;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;
namespace Loop.App.Pages.Authentication.Popups {
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnauthorizedAccessPopupPage : BasePopupPage {
        
        public UnauthorizedAccessPopupPage() {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
