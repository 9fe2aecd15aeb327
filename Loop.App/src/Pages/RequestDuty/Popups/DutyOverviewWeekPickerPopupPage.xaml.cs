/*
 * Code-behind for a compiled-XAML popup page; its constructor only loads the layout declared in
 * markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DutyOverviewWeekPickerPopupPage : BasePopupPage
    {
        public DutyOverviewWeekPickerPopupPage()
        {
            InitializeComponent();
        }
    }
}
