/*
 * Declares a compiled-XAML page whose constructor only loads its markup.
 */
using Xamarin.Forms.Xaml;
using Loop.Core;
using Loop.Framework;
using Loop.Presentation;
using Polly;

namespace Loop.App.Pages.Timesheets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimesheetsPage : BaseContentPage
    {
        public TimesheetsPage()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
