/*
 * Builds in code the list item template for a timesheet entry that holds a pending request: a date
 * header stacked above a pending request view, both bound to properties of the item. The converter
 * that drives the request view's visibility is looked up by key, first in the page's resources and
 * then in the application's.
 */
using Loop.App.Styling;
using Loop.App.Utilities.Extensions;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Loop.Presentation.Timesheets;
using Xamarin.Forms;
using Timer = System.Timers.Timer;

namespace Loop.App.Pages.Timesheets
{
    /// <summary>
    /// Timesheets Page
    /// </summary>
    public partial class TimesheetsPage : BaseContentPage
    {
        public TimesheetsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Template for a grouped duty that holds a pending request: a date header followed by the request.
        /// </summary>
        private DataTemplate CreatePendingRequestGroupedDutyTemplate()
        {
            // The factory runs once for each item that the list materialises, so each item gets
            // its own layout, header and bindings.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    StyleId = "PendingRequestGroupedDuty",
                    Spacing = 0
                };

                var header = new RosterDateHeaderView();
                header.SetBinding(RosterDateHeaderView.TitleProperty, "Title");
                header.SetBinding(RosterDateHeaderView.IsHolidayProperty, "IsHoliday");
                // Set as a fixed value rather than bound, so every header in this template is in
                // timesheet mode.
                header.SetValue(RosterDateHeaderView.IsTimesheetDutyProperty, true);
                header.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, "IsHeaderVisible");
                header.SetBinding(VisualElement.IsVisibleProperty, "IsHeaderVisible");
                header.SetBinding(RosterDateHeaderView.SubTitleProperty, "SubTitle");
                layout.Children.Add(header);

                var pendingRequestDuty = new PendingRequestDutyView();
                pendingRequestDuty.SetBinding(BindableObject.BindingContextProperty, "RosterItem");
                // The source is the outer layout because this view's own BindingContext is already
                // RosterItem, so a plain relative path would resolve against the wrong object.
                pendingRequestDuty.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("BindingContext.RosterItem",
                        converter: FindConverter("ObjectToBoolConverter"),
                        source: layout));
                layout.Children.Add(pendingRequestDuty);

                return layout;
            });
        }

        private IValueConverter FindConverter(string key)
        {
            // Page resources win. If the key exists here but its value is not a converter, the
            // method returns null and does not fall back to the application resources.
            if (Resources != null && Resources.TryGetValue(key, out var pageResource))
                return pageResource as IValueConverter;

            // Application.Current may be null, so the lookup is skipped rather than throwing.
            var applicationResources = Xamarin.Forms.Application.Current?.Resources;
            if (applicationResources != null && applicationResources.TryGetValue(key, out var applicationResource))
                return applicationResource as IValueConverter;

            return null;
        }
    }
}
