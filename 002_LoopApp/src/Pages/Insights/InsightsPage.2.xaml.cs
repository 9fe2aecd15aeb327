using Loop.App.ViewModels.Insights;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Insights;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InsightsPage : BaseContentPage
{
    public InsightsPage()
    {
        // Builds the compiled XAML, whose bindings are typed against InsightsViewModel.
        InitializeComponent();
    }
}
