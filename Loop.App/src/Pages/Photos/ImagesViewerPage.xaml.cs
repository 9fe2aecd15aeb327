/*
 * A page whose only code is a constructor loading its build-time compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Photos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImagesViewerPage : BaseContentPage
    {
        public ImagesViewerPage()
        {
            InitializeComponent();
        }
    }
}
