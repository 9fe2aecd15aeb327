using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups
{
	/// <summary>
	///     Add timesheet failed popup page.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddTimesheetFailedPopupPage : BasePopupPage
	{
		/// <summary>
		///      Add timesheet failed popup page constructor.
		/// </summary>
		public AddTimesheetFailedPopupPage()
		{
			// Builds the XAML layout; its bindings read FailedTitle, Message and CancelCommand
			// from BindingContext.
			InitializeComponent();
		}
	}
}
