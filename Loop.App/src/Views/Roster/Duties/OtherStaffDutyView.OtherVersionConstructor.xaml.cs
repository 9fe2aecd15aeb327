/*
 * Builds the layout for another staff member's duty entirely in code: a work-time section, a
 * rest-time section and an assigned-staff list, stacked vertically. Each section is a thin
 * separator plus content, and both are shown or hidden by the same flag on the model. All bindings
 * are plain property-name paths, so they resolve only once the inherited BindingContext is an
 * OtherStaffDutyModel.
 */
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Loop.Core.Roster.Models.RequestDuty;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherStaffDutyView : ContentView
    {
        /// <summary>
        /// Assigned once in the constructor and kept as a field so the list control can be reached
        /// after construction.
        /// </summary>
        private readonly CollectionView CfAssignedStaff;

        public OtherStaffDutyView()
        {
            // Work time
            var workTimeSeparator = new BoxView { HeightRequest = 1 };
            // The separator and its label bind to the same flag, so a section's divider never
            // shows without its content.
            workTimeSeparator.SetBinding(IsVisibleProperty, nameof(OtherStaffDutyModel.HasWorkTime));
            var workTimeLabel = new Label();
            workTimeLabel.SetBinding(IsVisibleProperty, nameof(OtherStaffDutyModel.HasWorkTime));
            workTimeLabel.SetBinding(Label.TextProperty, nameof(OtherStaffDutyModel.WorkTimeFormatted));

            // Rest time
            var restTimeSeparator = new BoxView { HeightRequest = 1 };
            restTimeSeparator.SetBinding(IsVisibleProperty, nameof(OtherStaffDutyModel.HasRestTime));
            var restTimeLabel = new Label();
            restTimeLabel.SetBinding(IsVisibleProperty, nameof(OtherStaffDutyModel.HasRestTime));
            restTimeLabel.SetBinding(Label.TextProperty, nameof(OtherStaffDutyModel.RestTimeFormatted));

            // Assigned staff members
            var assignedStaffSeparator = new BoxView { HeightRequest = 1 };
            assignedStaffSeparator.SetBinding(IsVisibleProperty, nameof(OtherStaffDutyModel.HasAssignedStaff));
            var assignedStaffLayout = new StackLayout();
            assignedStaffLayout.SetBinding(IsVisibleProperty, nameof(OtherStaffDutyModel.HasAssignedStaff));

            CfAssignedStaff = new CollectionView();
            // The list gets its items from AssignedStaff and is hidden together with its wrapping
            // layout by HasAssignedStaff.
            CfAssignedStaff.SetBinding(ItemsView.ItemsSourceProperty, nameof(OtherStaffDutyModel.AssignedStaff));
            CfAssignedStaff.SetBinding(IsVisibleProperty, nameof(OtherStaffDutyModel.HasAssignedStaff));
            // Each item gets a fresh AssignedStaffMemberView, and the CollectionView sets that
            // item as the view's BindingContext.
            CfAssignedStaff.ItemTemplate = new DataTemplate(() =>
            {
                var result = new AssignedStaffMemberView();
                return result;
            });
            assignedStaffLayout.Children.Add(CfAssignedStaff);

            // Child order fixes the on-screen order: work time first, then rest time, then
            // assigned staff.
            Content = new StackLayout
            {
                Children =
                {
                    workTimeSeparator,
                    workTimeLabel,
                    restTimeSeparator,
                    restTimeLabel,
                    assignedStaffSeparator,
                    assignedStaffLayout
                }
            };
        }
    }
}
