/*
 * A content page derived from BaseContentPage whose only code is a constructor that loads its
 * compiled XAML layout and nothing else.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonPayPeriodConfirmationDisagreeCommentsPage : BaseContentPage
    {
        public PersonPayPeriodConfirmationDisagreeCommentsPage()
        {
            InitializeComponent();
        }
    }
}
