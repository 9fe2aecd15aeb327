/*
 * Builds a grouped-duty layout in code: a vertical stack with a date header and an assigned-duty
 * view, both bound to the grouped duty model that becomes the stack's binding context. Visibility
 * of the duty view goes through a converter looked up by key in page or application resources.
 */
using System;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TimesheetsPage : BaseContentPage
{
    private object LoadCloudStaffAssignedGroupedDutyTemplate()
    {
        var groupedDuty = new StackLayout
        {
            StyleId = "CloudStaffAssignedGroupedDuty",
            Spacing = 0
        };

        var header = new RosterDateHeaderView();
        header.SetBinding(RosterDateHeaderView.TitleProperty, nameof(GroupedDutyModel.Title));
        header.SetBinding(RosterDateHeaderView.IsHolidayProperty, nameof(GroupedDutyModel.IsHoliday));
        // Set as a constant rather than bound, so every header built here has it true.
        header.SetValue(RosterDateHeaderView.IsTimesheetDutyProperty, true);
        header.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, nameof(GroupedDutyModel.IsHeaderVisible));
        // One IsHeaderVisible value drives both the title's visibility and the whole header's.
        header.SetBinding(VisualElement.IsVisibleProperty, nameof(GroupedDutyModel.IsHeaderVisible));
        header.SetBinding(RosterDateHeaderView.SubTitleProperty, nameof(GroupedDutyModel.SubTitle));
        groupedDuty.Children.Add(header);

        var assignedDuty = new CloudStaffAssignedDutyView();
        assignedDuty.SetBinding(BindableObject.BindingContextProperty, nameof(GroupedDutyModel.RosterItem));
        // The source is the stack because this view's own binding context is the roster item
        // itself, so a path relative to it would not reach the group model.
        assignedDuty.SetBinding(
            VisualElement.IsVisibleProperty,
            new Binding(
                "BindingContext.RosterItem",
                converter: (IValueConverter)FindStaticResource("ObjectToBoolConverter"),
                source: groupedDuty));
        groupedDuty.Children.Add(assignedDuty);

        return groupedDuty;
    }

    /// <summary>
    /// Checks page resources before application resources; a missing key throws.
    /// </summary>
    private object FindStaticResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // When Application.Current is null, the lookup falls through to the throw.
        var applicationResources = Xamarin.Forms.Application.Current?.Resources;
        if (applicationResources != null && applicationResources.TryGetValue(key, out value))
        {
            return value;
        }

        throw new InvalidOperationException($"StaticResource not found for key {key}");
    }
}
