/*
 * Popup page whose content its compiled XAML declares; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyWarningPopupPage : BasePopupPage
    {
        public SurveyWarningPopupPage()
        {
            InitializeComponent();
        }
    }
}
