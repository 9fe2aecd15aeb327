using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Timeline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelineView : ContentView
    {
        /// <summary>
        /// Layout and bindings live in TimelineView.xaml; TimelineViewModel supplies them.
        /// </summary>
        public TimelineView()
        {
            // Compiled XAML must load before any named element is touched.
            InitializeComponent();            
        }
    }
}
