/*
 * A BaseContentPage subclass with no logic of its own; its constructor only loads the layout from
 * XAML that is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayPeriodConfirmationHistoricalTabFilterPage : BaseContentPage
    {
        public PayPeriodConfirmationHistoricalTabFilterPage()
        {
            InitializeComponent();
        }
    }
}
