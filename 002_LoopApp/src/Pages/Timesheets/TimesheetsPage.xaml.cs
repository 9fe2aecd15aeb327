using Xamarin.Forms.Xaml;
using Loop.App.Interfaces;
using Loop.Core;
using Loop.Framework;
using Loop.Framework.Collections;
using Loop.Framework.Interfaces;
using Loop.Framework.Pagination;
using Loop.Presentation;
using Loop.Presentation.Extensions;
using Polly;

namespace Loop.App.Pages.Timesheets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimesheetsPage : BaseContentPage
    {
        public TimesheetsPage()
        {
            // Builds the layout declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
