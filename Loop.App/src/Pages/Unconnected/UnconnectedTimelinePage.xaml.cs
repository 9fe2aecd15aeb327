/*
 * A page whose constructor only loads its compiled XAML layout; everything it shows and does is
 * defined by the markup and its bindings.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnconnectedTimelinePage : BaseContentPage
    {
        /// <summary>
        /// Its view model is UnconnectedTimelineViewModel.
        /// </summary>
        public UnconnectedTimelinePage()
        {
            InitializeComponent();
        }
    }
}
