/*
 * Sets visibility flags on roster items according to which app features are enabled. The
 * collection overload passes each item to the single-item overload. That overload attaches the
 * calendar day and features, and for DutyModel items it computes the cost, rest time, location and
 * assigned-staff flags. Each flag is true only when its underlying value is present and its
 * matching features are enabled, so a null AppFeatures makes every flag false.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using System.Collections.Generic;
using System.Linq;

namespace Loop.Core.Roster.Services.Implementations
{
    public class RosterItemAppFeatureService : IRosterItemAppFeatureService
    {
        public void SetLimitationsBasedOnAppFeatures(IEnumerable<IRosterItem> rosterItems, AppFeatures appFeatures, CalendarDay calendarDay = null)
        {
            if (rosterItems == null)
            {
                return;
            }

            foreach (var rosterItem in rosterItems)
            {
                SetLimitationsBasedOnAppFeatures(rosterItem, appFeatures, calendarDay);
            }
        }

        public void SetLimitationsBasedOnAppFeatures(IRosterItem rosterItem, AppFeatures appFeatures, CalendarDay calendarDay = null)
        {
            if (rosterItem == null)
            {
                return;
            }

            // Null arguments do not clear the item's existing day or features. The flags below use
            // the argument, not the item's stored features.
            if (calendarDay != null)
            {
                rosterItem.CalendarDay = calendarDay;
            }

            if (appFeatures != null)
            {
                rosterItem.AppFeatures = appFeatures;
            }

            if (rosterItem is DutyModel dutyModel)
            {
                // Showing the cost requires both the cost feature and the negotiated-rate feature.
                dutyModel.HasTotalDutyCost = !string.IsNullOrWhiteSpace(dutyModel.TotalDutyCost) &&
                    appFeatures?.CanViewCostOnFilledDuty?.IsEnabled == true &&
                    appFeatures?.CanViewNegotiatedRateOnFilledDuty?.IsEnabled == true;

                // A rest time of "0m" counts as no rest time.
                dutyModel.HasRestTime = !string.IsNullOrWhiteSpace(dutyModel.RestTime) && dutyModel.RestTime != "0m" &&
                    appFeatures?.CanViewRestStart?.IsEnabled == true;

                // Request duties skip this step, so their location flags keep whatever values they
                // already had.
                if (dutyModel.RosterLocationDetails != null && !dutyModel.IsRequestDuty)
                {
                    SetLocationDetailsBasedOnAppFeatures(dutyModel, appFeatures);
                }

                dutyModel.HasAssignedStaff = dutyModel.AssignedStaff?.Any() == true &&
                    appFeatures?.CanViewOtherAssignedStaff?.IsEnabled == true;
            }
        }

        public void SetLocationDetailsBasedOnAppFeatures(IRosterItemLocationDetails rosterItemLocationDetails, AppFeatures appFeatures)
        {
            if (rosterItemLocationDetails?.RosterLocationDetails != null)
            {
                // All three flags depend on the same CanViewFullLocationDetails feature. The first
                // flag is set on the item, and the other two are set on its nested location
                // details.
                rosterItemLocationDetails.CanViewFullLocationDetails = !string.IsNullOrWhiteSpace(rosterItemLocationDetails.RosterLocationDetails?.LocationName) &&
                    appFeatures?.CanViewFullLocationDetails?.IsEnabled == true;

                rosterItemLocationDetails.RosterLocationDetails.CanViewTownCity = !string.IsNullOrWhiteSpace(rosterItemLocationDetails.RosterLocationDetails?.TownCity) &&
                    appFeatures?.CanViewFullLocationDetails?.IsEnabled == true;

                rosterItemLocationDetails.RosterLocationDetails.CanViewPostCode = !string.IsNullOrWhiteSpace(rosterItemLocationDetails.RosterLocationDetails?.PostCode) &&
                    appFeatures?.CanViewFullLocationDetails?.IsEnabled == true;
            }
        }
    }
}
