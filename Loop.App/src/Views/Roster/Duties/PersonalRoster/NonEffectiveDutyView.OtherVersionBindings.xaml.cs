/*
 * Binds the non-effective duty view's child elements to properties of the view's binding context
 * by path, so they show the values and visibility of whatever object is set as that context. The
 * path strings come from nameof on DutyModel and NonEffectiveForPerson, but Xamarin.Forms resolves
 * them at runtime against the actual context object, which must expose every named property.
 */
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    public partial class NonEffectiveDutyView : ContentView
    {
        /// <summary>
        /// Sets the bindings of the view's child elements to the given non-effective duty.
        /// </summary>
        private void SetBindings()
        {
            // The summary date and time labels share the HasWorkTime flag, so both appear or hide
            // together.
            this.DateLabelViewSummary.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.HasWorkTime)}");
            this.TimeLabelViewSummary.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.HasWorkTime)}");
            this.TimeLabelViewSummary.SetBinding(Label.TextProperty, $"{nameof(DutyModel.WorkTime)}");

            // The unit icon and label hide together on UnitNameVisible, while the text comes from
            // a different property, OwningUnitShortName.
            this.UnitLabelIconSummary.SetBinding(IsVisibleProperty, $"{nameof(NonEffectiveForPerson.UnitNameVisible)}");
            this.UnitLabelViewSummary.SetBinding(IsVisibleProperty, $"{nameof(NonEffectiveForPerson.UnitNameVisible)}");
            this.UnitLabelViewSummary.SetBinding(Label.TextProperty, $"{nameof(DutyModel.OwningUnitShortName)}");

            this.UnitLabelIconFullView.SetBinding(IsVisibleProperty, $"{nameof(NonEffectiveForPerson.UnitNameVisible)}");
            this.AssignmentUnitLabelFullView.SetBinding(IsVisibleProperty, $"{nameof(NonEffectiveForPerson.UnitNameVisible)}");
            this.AssignmentUnitLabelFullView.SetBinding(Label.TextProperty, $"{nameof(DutyModel.AssignmentUnit)}");

            // The duration icon and label share HasDuration, so an empty duration shows neither.
            this.DurationLabelIconFullView.SetBinding(IsVisibleProperty, $"{nameof(NonEffectiveForPerson.HasDuration)}");
            this.DurationLabelFullView.SetBinding(IsVisibleProperty, $"{nameof(NonEffectiveForPerson.HasDuration)}");
            this.DurationLabelFullView.SetBinding(Label.TextProperty, $"{nameof(NonEffectiveForPerson.Duration)}");

            // Duty icons
            this.DutyIconLayoutViewSummary.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.HasDutyIcons)}");
            // BindableLayout builds one child view per item in DutyIcons; the full-view icon
            // layout only gets a visibility binding here.
            this.DutyIconLayoutViewSummary.SetBinding(BindableLayout.ItemsSourceProperty, $"{nameof(DutyModel.DutyIcons)}");
            this.DutyIconLayoutIconFullView.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.HasDutyIcons)}");

            // Note icons
            this.NotesLayoutViewFullView.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.HasNotes)}");
            // As with duty icons, only the full-view notes layout gets items; the icon layout is
            // just shown or hidden.
            this.NotesLayoutViewFullView.SetBinding(BindableLayout.ItemsSourceProperty, $"{nameof(DutyModel.Notes)}");
            this.NotesLayoutIconFullView.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.HasNotes)}");

            // Buttons
            this.BottomButtonLayoutFullView.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.CanEditDeleteTimesheet)}");
            // The container binds both IsVisible and IsEnabled to the same flag, so a hidden
            // layout is also disabled.
            this.BottomButtonLayoutFullView.SetBinding(IsEnabledProperty, $"{nameof(DutyModel.CanEditDeleteTimesheet)}");

            // The "." path passes the whole binding context, the duty object itself, as the
            // command parameter.
            this.EditTimesheetButton.SetBinding(Button.CommandParameterProperty, ".");
            this.EditTimesheetButton.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.CanEditTimesheetNonEffective)}");
            this.EditTimesheetButton.SetBinding(IsEnabledProperty, $"{nameof(DutyModel.CanEditTimesheetNonEffective)}");

            // Delete likewise receives the whole duty object as its command parameter.
            this.DeleteTimesheetButton.SetBinding(Button.CommandParameterProperty, ".");
            this.DeleteTimesheetButton.SetBinding(IsVisibleProperty, $"{nameof(DutyModel.CanDeleteTimesheetNonEffective)}");
            this.DeleteTimesheetButton.SetBinding(IsEnabledProperty, $"{nameof(DutyModel.CanDeleteTimesheetNonEffective)}");
        }
    }
}
