/*
 * Handles two duty-view events: a selected note's id goes to the context's note-selection command,
 * and every dynamic placement request is answered with Below.
 */
namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    using Loop.Presentation.Notes;
    using Loop.Core.Roster.Models.Duties;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NonEffectiveDutyView : ContentView
    {
        private void DutyView_NoteSelected(object sender, NoteEventArgs<DutyNote> e)
        {
            // When _context does not implement INoteActionable, the selection is dropped without
            // any action.
            if (_context is INoteActionable actionable)
            {
                actionable.SelectNoteCommand.Execute(e.Note.Id);
            }
        }

        private void DutyView_DynamicPlacementRequested(object sender, DynamicPlacementRequestedEventArgs e)
        {
            // Set on the event args so the raiser reads the answer back after the handler returns.
            e.Request = DynamicPlacement.Below;
        }
    }
}
