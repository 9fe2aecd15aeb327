/*
 * Code-behind for a XAML page deriving from BaseContentPage; it declares no members beyond a
 * constructor that loads the page's markup.
 */
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Forms = FFImageLoading.Forms;

namespace Loop.App.Pages.Organisations
{
    using Loop.App.Utilities;
    using Loop.App.ViewModels.Organisations;
    using Loop.Core.Customers;
    using Loop.Framework.Core.Common;
    using Views.Organisations;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrganisationsPage : BaseContentPage
    {
        #region - - - - - - Constructors - - - - - -

        public OrganisationsPage()
        {
            // Builds the controls declared in the compiled XAML; without this call the page shows
            // none of them.
            this.InitializeComponent();
        }

        #endregion
    }
}
