/*
 * Builds Xamarin.Forms bindings whose paths are DutyModel property names, taken through nameof so
 * that renaming a property changes the path at compile time instead of leaving a stale string.
 */
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster;

public partial class AssignedDutyView : ContentView
{
    /// <summary>
    /// Each method returns a new Binding on every call, with only a path, so it resolves against
    /// whatever BindingContext the target element has.
    /// </summary>
    internal static class DutyBindings
    {
        public static Binding ResourcesForDuty() => new Binding(nameof(DutyModel.ResourcesForDuty));

        public static Binding CanRequestBeRemoved() => new Binding(nameof(DutyModel.CanRequestBeRemoved));

        public static Binding CanCancelBooking() => new Binding(nameof(DutyModel.CanCancelBooking));

        public static Binding TimesheetBtnAutomationName() => new Binding(nameof(DutyModel.TimesheetBtnAutomationName));

        public static Binding CanAddTimesheet() => new Binding(nameof(DutyModel.CanAddTimesheet));

        public static Binding AddTimesheetBtnText() => new Binding(nameof(DutyModel.AddTimesheetBtnText));

        public static Binding CanEditDeleteTimesheet() => new Binding(nameof(DutyModel.CanEditDeleteTimesheet));

        public static Binding CanEditTimesheetDuty() => new Binding(nameof(DutyModel.CanEditTimesheetDuty));

        public static Binding CanDeleteTimesheetDuty() => new Binding(nameof(DutyModel.CanDeleteTimesheetDuty));

        public static Binding CanEditDeleteCallOut() => new Binding(nameof(DutyModel.CanEditDeleteCallOut));

        /// <summary>
        /// The path names IsCancelled on DutyModel and carries no converter, so any inversion has
        /// to happen where the binding is applied.
        /// </summary>
        public static Binding IsCancelled() => new Binding(nameof(DutyModel.IsCancelled));
    }
}
