using Loop.App.ViewModels.Home;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Timeline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TimelineView : ContentView
	{
		public TimelineView ()
		{
			InitializeComponent ();
			// The busy state follows the IsLoading property of whatever view model is the binding
			// context.
			SetBinding(IsBusyProperty, nameof(TimelineViewModel.IsLoading));
		}

        /// <summary>
        /// Each access builds a new template, so every card reads the colour resource when it is
        /// created.
        /// </summary>
        private DataTemplate SmallDutyCardTemplate => new DataTemplate(() => new SmallDutyCardView
        {
            BackgroundColor = FindColorResource("WhiteColor")
        });

        /// <summary>
        /// Page resources win over application resources. A missing key, or a value that is not a
        /// Color, gives Color.Default.
        /// </summary>
        private Color FindColorResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var localValue) && localValue is Color localColor)
                return localColor;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue) && appValue is Color appColor)
                return appColor;

            return Color.Default;
        }
	}
}
