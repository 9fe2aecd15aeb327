/*
 * Backs a page whose layout is defined in XAML and loaded on construction.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    public partial class AddNewCallOutPage : BaseContentPage
    {
        #region Public constructor

        public AddNewCallOutPage()
        {
            // Loads the XAML layout, so named controls exist only after this call.
            InitializeComponent();
        }

        #endregion
    }
}
