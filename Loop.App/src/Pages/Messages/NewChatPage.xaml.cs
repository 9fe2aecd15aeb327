/*
 * Code-behind for a page that only loads its compiled XAML and adds no members.
 */
using Loop.App.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages; 

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NewChatPage : BaseContentPage{
    public NewChatPage()
    {
        // Builds the XAML-declared controls, so named elements exist only after this call.
        InitializeComponent();
    }
}
