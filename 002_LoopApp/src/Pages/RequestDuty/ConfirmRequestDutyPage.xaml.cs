using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Loop.App.Pages;
using Loop.App.Pages.Templates;
using Loop.Core.Presentation;
using Loop.App.Models;
using Loop.App.View;
using Loop.Core.Domain;
using Loop.App.Services.TimeManagement;
using Loop.Core.Application.Services;
namespace Loop.App.Pages.RequestDuty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmRequestDutyPage : BaseContentPage
    {
        public ConfirmRequestDutyPage()
        {
            // Must run before anything else touches the page, because it builds the compiled XAML
            // layout and named elements.
            InitializeComponent();
        }
    }
}
