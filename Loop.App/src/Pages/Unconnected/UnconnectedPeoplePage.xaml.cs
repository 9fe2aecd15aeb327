/*
 * Code-behind for a compiled XAML page that loads its markup and sets no binding context itself.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnconnectedPeoplePage : BaseContentPage
    {
        /// <summary>
        /// Its view model is UnconnectedViewModel.
        /// </summary>
        public UnconnectedPeoplePage()
        {
            InitializeComponent();
        }
    }
}
