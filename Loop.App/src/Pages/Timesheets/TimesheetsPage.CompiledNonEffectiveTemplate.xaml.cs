/*
 * Builds, in code, the visual tree for one grouped non-effective duty row on the timesheets page:
 * a stack holding a date header above a duty view. Most header properties bind to the row's
 * GroupedDutyModel, but the add-timesheet command and the timesheet flag come from the element
 * registered as "Self", found by searching parentValues. Resources are resolved the same way, then
 * from application resources.
 */
using Loop.App.Converters;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Loop.Core.Roster.Models.Duties;
using Loop.Presentation.Timesheets;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Loop.App.Pages.Timesheets
{
    public partial class TimesheetsPage : BaseContentPage
    {
        private sealed partial class NonEffectiveGroupedDutyTemplate
        {
            internal object LoadDataTemplate()
            {
                var groupedDuty = new StackLayout
                {
                    Spacing = 0,
                    StyleId = "NonEffectiveGroupedDuty"
                };
                // Each call gives its new stack its own name scope, so every row built here
                // registers "NonEffectiveGroupedDuty" in a separate scope.
                var nameScope = new NameScope();
                NameScope.SetNameScope(groupedDuty, nameScope);
                ((INameScope)nameScope).RegisterName("NonEffectiveGroupedDuty", groupedDuty);

                // This can be null when no scope in parentValues holds "Self".
                var self = FindByName("Self");

                var header = new RosterDateHeaderView();
                header.SetBinding(RosterDateHeaderView.TitleProperty, nameof(GroupedDutyModel.Title));
                header.SetBinding(RosterDateHeaderView.AddTimesheetCommandProperty,
                    new Binding("BindingContext.AddTimesheetCommand", source: self));
                header.SetBinding(RosterDateHeaderView.IsHolidayProperty, nameof(GroupedDutyModel.IsHoliday));
                header.SetBinding(RosterDateHeaderView.IsTimesheetDutyProperty,
                    new Binding("BindingContext.CanAssignNewDutyOrNonEffective", source: self));
                header.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, nameof(GroupedDutyModel.IsHeaderVisible));
                // IsHeaderVisible drives both the title flag and the visibility of the whole
                // header.
                header.SetBinding(VisualElement.IsVisibleProperty, nameof(GroupedDutyModel.IsHeaderVisible));
                header.SetBinding(RosterDateHeaderView.SubTitleProperty, nameof(GroupedDutyModel.SubTitle));
                groupedDuty.Children.Add(header);

                var nonEffectiveDuty = new NonEffectiveDutyView();
                // The duty view's binding context becomes the RosterItem itself.
                nonEffectiveDuty.SetBinding(BindableObject.BindingContextProperty, nameof(GroupedDutyModel.RosterItem));
                // Visibility is bound through the stack's context rather than the view's, since
                // the view's context is already the item; if the resource is absent the cast
                // yields null and no converter applies.
                nonEffectiveDuty.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("BindingContext.RosterItem",
                        converter: FindResource("ObjectToBoolConverter") as IValueConverter,
                        source: groupedDuty));
                groupedDuty.Children.Add(nonEffectiveDuty);

                return groupedDuty;
            }

            private object FindByName(string name)
            {
                // Returns the first match in parentValues order, skipping non-bindable entries and
                // those without a scope.
                foreach (var parent in parentValues)
                {
                    if (parent is BindableObject bindable)
                    {
                        var scope = NameScope.GetNameScope(bindable);
                        var found = scope?.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }

                return null;
            }

            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element
                        && element.Resources != null
                        && element.Resources.TryGetValue(key, out var value))
                        return value;
                }

                // Application resources are consulted only after every parent misses.
                if (Application.Current?.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                return null;
            }
        }
    }
}
