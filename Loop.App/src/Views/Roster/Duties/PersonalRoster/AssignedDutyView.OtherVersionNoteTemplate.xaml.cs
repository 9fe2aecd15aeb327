/*
 * Builds, in code, a DataTemplate that shows one duty note as three stacked labels bound to the
 * note's display user, creation value and text.
 */
using Loop.App.ViewModels.Duty.Personal;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssignedDutyView : ContentView
    {
        private static DataTemplate CreateDutyNoteTemplate()
        {
            // The factory lambda runs for each rendered item, so every item gets its own labels
            // whose bindings resolve against that item's binding context.
            return new DataTemplate(() =>
            {
                var displayUserLabel = new Label();
                displayUserLabel.SetBinding(Label.TextProperty, nameof(DutyNote.DisplayUser));

                var createdLabel = new Label();
                createdLabel.SetBinding(Label.TextProperty, nameof(DutyNote.Created));

                var textLabel = new Label();
                textLabel.SetBinding(Label.TextProperty, nameof(DutyNote.Text));

                // Labels stack vertically in the order added: user, then created, then text.
                return new StackLayout
                {
                    Children =
                    {
                        displayUserLabel,
                        createdLabel,
                        textLabel
                    }
                };
            });
        }
    }
}
