using Xamarin.Forms.Xaml;

namespace Loop.App.Styling
{
    /// <summary>
    /// The templates of the pages screen, used only there.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagesResources
    {
        public PagesResources()
        {
            InitializeComponent();
        }
    }
}
