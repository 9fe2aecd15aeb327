using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    /// <summary>
    /// Picks the card for a roster item by its kind; a grouped duty (a day's entry with its header)
    /// is picked by the item it holds. Kinds without a template of their own, and empty days, get
    /// the assigned duty template.
    /// </summary>
    public class PersonalRosterDutyDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AssignedDutyDataTemplate { get; set; }

        public DataTemplate NonEffectiveDataTemplate { get; set; }

        public DataTemplate PendingRequestDataTemplate { get; set; }

        public DataTemplate RecordedAvailabilityDataTemplate { get; set; }

        public DataTemplate CloudStaffAssignedDutyDataTemplate { get; set; }

        public DataTemplate ExternalCalendarEventDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var rosterItem = item is GroupedDutyModel grouped ? grouped.RosterItem : item as IRosterItem;

            var template = rosterItem?.RosterItemType switch
            {
                RosterItemType.NonEffective => NonEffectiveDataTemplate,
                RosterItemType.Pending => PendingRequestDataTemplate,
                RosterItemType.Availability or RosterItemType.UnAvailability => RecordedAvailabilityDataTemplate,
                RosterItemType.CloudStaffAssignedDuty => CloudStaffAssignedDutyDataTemplate,
                RosterItemType.ExternalCalendarEvent => ExternalCalendarEventDataTemplate,
                _ => null
            };

            return template ?? AssignedDutyDataTemplate;
        }
    }
}
