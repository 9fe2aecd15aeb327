using Loop.App.ViewModels.RequestDuty;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DutyOverviewPage : BaseContentPage
    {
        /// <summary>
        /// The view model is injected, so the page never creates its own binding context.
        /// </summary>
        public DutyOverviewPage(DutyOverviewViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent so compiled bindings resolve against this view model.
            BindingContext = viewModel;
        }
    }
}
