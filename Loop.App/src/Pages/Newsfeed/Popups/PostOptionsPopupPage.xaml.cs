/*
 * Popup page whose shown code only builds its XAML-compiled layout when constructed.
 */
using System.Diagnostics.CodeAnalysis;

using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Newsfeed.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [SuppressMessage("ReSharper", "ClassWithVirtualMembersNeverInherited.Global")]
    public partial class PostOptionsPopupPage : BasePopupPage
    {
        public PostOptionsPopupPage()
        {
            // Creates the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
