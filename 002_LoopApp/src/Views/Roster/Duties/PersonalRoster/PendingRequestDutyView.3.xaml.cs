using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Core.Roster.Models.Duties;
using Loop.App.ViewModels.Roster.Duties.PersonalRoster;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PendingRequestDutyView : ContentView
	{
		/// <summary>
		/// Expects a DutyNote as BindingContext; the compiled bindings read DisplayUser, Created
		/// and Text from it.
		/// </summary>
		public PendingRequestDutyView ()
		{
			// Builds the compiled XAML layout, so it must run before any child label is touched.
			InitializeComponent ();
        }

        public event EventHandler DeleteDutyClicked;
	}
}
