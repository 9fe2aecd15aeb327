/*
 * A page whose constructor only loads its layout from compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Photos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditNamePage : BaseContentPage
    {
        public EditNamePage()
        {
            InitializeComponent();
        }
    }
}
