/*
 * Builds the timesheets page with a new TimesheetsViewModel as binding context, and nests a
 * template that produces a placeholder row for an empty roster.
 */
using Loop.App;
using Loop.App.Pages.Timesheets;
using Loop.App.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimesheetsPage : BaseContentPage
    {
        public TimesheetsPage ()
		{
			// Set before InitializeComponent so the XAML bindings resolve against this view model
			// when they are created.
			BindingContext = new TimesheetsViewModel ();
		    InitializeComponent ();
		}

        private sealed class EmptyRosterTemplate
        {
            /// <summary>
            /// Each call builds new view objects, so no instance is shared between uses.
            /// </summary>
            internal object LoadDataTemplate ()
            {
                var message = new Label
                {
                    Text = "No Rostered Items",
                    VerticalTextAlignment = TextAlignment.Center
                };

                var layout = new StackLayout
                {
                    BackgroundColor = Color.White,
                    HeightRequest = 30d,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                layout.Children.Add (message);

                return layout;
            }
        }
    }
}
