/*
 * Page whose constructor builds its XAML-declared layout by calling InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties
{
    public partial class BankBlockDutyDetailsPage : BaseContentPage
    {
        public BankBlockDutyDetailsPage()
        {
            InitializeComponent();
        }
    }
}
