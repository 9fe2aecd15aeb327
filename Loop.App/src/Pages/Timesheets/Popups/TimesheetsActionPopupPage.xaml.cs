/*
 * Popup page code-behind whose layout comes from its compiled XAML file.
 */
using Loop.App.Pages;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TimesheetsActionPopupPage : BasePopupPage
{
    public TimesheetsActionPopupPage()
    {
        // Builds the XAML-declared controls; without this call the page stays empty.
        InitializeComponent();
    }
}
