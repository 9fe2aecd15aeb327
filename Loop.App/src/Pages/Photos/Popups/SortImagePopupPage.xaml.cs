/*
 * A BasePopupPage subclass with no logic; the constructor only loads its compiled XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Photos.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SortImagePopupPage : BasePopupPage
    {
        public SortImagePopupPage()
        {
            InitializeComponent();
        }
    }
}
