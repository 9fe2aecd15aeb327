using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnconnectedPagesPage : BaseContentPage
    {
        /// <summary>
        /// Its view model is UnconnectedViewModel.
        /// </summary>
        public UnconnectedPagesPage()
        {
            InitializeComponent();
        }
    }
}
