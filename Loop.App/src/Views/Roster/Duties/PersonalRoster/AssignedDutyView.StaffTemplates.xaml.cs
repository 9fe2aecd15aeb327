/*
 * Supplies the data templates that the assigned-duty view uses for staff entries and duty icons.
 * Each staff template builds a new view per item. The icon template binds a label's style through
 * a converter, which is found by key in this view's resources, then its ancestors' resources, then
 * the application's resources.
 */
using Xamarin.Forms.Xaml;
using System;
using Xamarin.Forms;
using Loop.Core.Roster.Models.Duties;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    /// <summary>
    /// Control to display the details of an assigned duty.
    /// </summary>
    public partial class AssignedDutyView : ContentView
    {
        /// <summary>
        /// Each read of these properties creates a new DataTemplate instance.
        /// </summary>
        private DataTemplate SupervisedStaffTemplate => new DataTemplate(() => new AssignedStaffSupervisedView());

        private DataTemplate SupervisorStaffTemplate => new DataTemplate(() => new AssignedStaffSupervisorView());

        private DataTemplate SupervisingStaffTemplate => new DataTemplate(() => new AssignedStaffSupervisingView());

        private DataTemplate StaffMemberTemplate => new DataTemplate(() => new AssignedStaffMemberView());

        /// <summary>
        /// The converter is looked up on every read, so this throws InvalidOperationException when
        /// no resource holds that key.
        /// </summary>
        private DataTemplate DutyIconTemplate => CreateDutyIconTemplate(FindConverter("DutyIconStyleConverter"));

        /// <summary>
        /// One icon of a duty's header; the other cards use it with their own converter.
        /// </summary>
        internal static DataTemplate CreateDutyIconTemplate(IValueConverter styleConverter)
        {
                return new DataTemplate(() =>
                {
                    var label = new Label();
                    // The style is taken from DutyIcon through the given converter, and the text
                    // comes directly from Icon.
                    label.SetBinding(VisualElement.StyleProperty, new Binding(nameof(IconKey.DutyIcon), converter: styleConverter));
                    label.SetBinding(Label.TextProperty, new Binding(nameof(IconKey.Icon)));
                    return label;
                });
        }

        private IValueConverter FindConverter(string key)
        {
            // The search climbs the Parent chain, so the nearest resource with the key wins over
            // one further up. A view not yet attached to a parent searches only its own resources
            // and the application's.
            for (Element element = this; element != null; element = element.Parent)
            {
                if (element is VisualElement visualElement
                    && visualElement.Resources.TryGetValue(key, out var value))
                {
                    // The cast throws InvalidCastException if the resource under the key is not a
                    // converter.
                    return (IValueConverter)value;
                }
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var shared))
            {
                return (IValueConverter)shared;
            }

            throw new InvalidOperationException($"StaticResource not found for key {key}");
        }
    }
}
