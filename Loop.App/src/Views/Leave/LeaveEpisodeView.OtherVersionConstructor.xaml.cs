/*
 * Partial view class whose constructor loads the compiled XAML layout, plus a helper that builds a
 * template showing a duty note's user, creation time and text stacked vertically.
 */
using Loop.Presentation.Common.Interfaces;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Core.Roster.Models.Duties;
using Loop.Presentation.Maui.Validators.Configuration;

namespace Loop.App.Views.Leave
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views/Leave/LeaveEpisodeView.xaml")]
    public partial class LeaveEpisodeView : ContentView
	{
        public LeaveEpisodeView ()
		{
			// Loads the XAML markup and assigns its named elements, so those elements can be used
			// only after this call.
			InitializeComponent ();
		}

        private static DataTemplate CreateNoteTemplate()
        {
            // The factory runs per displayed item, so each note gets fresh labels bound to that
            // item's context.
            return new DataTemplate(() =>
            {
                var userLabel = new Label();
                // nameof keeps the binding path matching the property if it is renamed.
                userLabel.SetBinding(Label.TextProperty, nameof(DutyNote.DisplayUser));

                var createdLabel = new Label();
                createdLabel.SetBinding(Label.TextProperty, nameof(DutyNote.Created));

                var textLabel = new Label();
                textLabel.SetBinding(Label.TextProperty, nameof(DutyNote.Text));

                return new StackLayout
                {
                    Children = { userLabel, createdLabel, textLabel }
                };
            });
        }
    }
}
