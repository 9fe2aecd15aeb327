/*
 * Popup page whose content its compiled XAML declares; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateRangePickerPopupPage : BasePopupPage
    {
        public DateRangePickerPopupPage()
        {
            InitializeComponent();
        }
    }
}
