/*
 * Maps roster and duty data to display colours. Most branches pick a named entry from the running
 * application's resource dictionary and cast it to a Color. GetRosterItemColor is the main entry
 * point: it branches on the item's RosterItemType, then on status, cancellation, a feature flag
 * and vacancy, and otherwise falls back to shift-type colours through GetAvailableShiftTypeColor.
 * The smaller helpers each turn one status, icon, flag or string into a colour in the same way.
 * Every lookup needs Application.Current to be set, with its resources holding each key as a
 * Color, so these methods belong after the app's resources are loaded.
 */
using System;
using Xamarin.Forms;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.ExternalCalendar;

namespace Loop.Presentation.Styling
{
    /// <summary>
    /// Holds no state; every member is static and reads only its arguments and the shared
    /// application resources.
    /// </summary>
    public class RosterColorHelper
    {
        public static Color GetRosterItemColor(IRosterItem rosterItem)
        {
            // A null item gets plain white rather than a themed resource.
            if (rosterItem == null) return Color.White;

            if (rosterItem.RosterItemType == RosterItemType.Unavailability)
            {
                // The as-cast gives null for an item of another class; then every status test
                // below is false and the method ends at Color.Accent.
                var nonEffective = rosterItem as NonEffectiveForPerson;
                if (nonEffective?.NonEffectiveStatus == NonEffectiveStatus.Approved)
                {
                    // Only approved items are split by reason group; a requested or cancelled
                    // sickness item gets the ordinary requested or cancelled colour.
                    if (nonEffective?.NonEffectiveReasonGroup == NonEffectiveReasonGroup.Sickness)
                    {
                        return (Color)Application.Current.Resources["UnavailabilitySickness"];
                    }
                    else
                    {
                        return (Color)Application.Current.Resources["Unavailability"];
                    }
                }
                else if (nonEffective?.NonEffectiveStatus == NonEffectiveStatus.Cancelled)
                {
                    return (Color)Application.Current.Resources["Cancelled"];
                }
                else if (nonEffective?.NonEffectiveStatus == NonEffectiveStatus.Requested)
                {
                    return (Color)Application.Current.Resources["RequestedUnavailability"];
                }
            }
            else if (rosterItem.RosterItemType == RosterItemType.Requested)
            {
                // Every item of the Requested type gets the Declined key, whatever its content.
                return (Color)Application.Current.Resources["Declined"];
            }
            else if (rosterItem.RosterItemType == RosterItemType.Duty)
            {
                // A Duty-typed item that is not a DutyModel skips this block and ends at
                // Color.Accent.
                if (rosterItem is DutyModel duty)
                {
                    // Order matters here: cancellation is tested before the standby and vacancy
                    // checks, so a cancelled vacant standby duty is still drawn as cancelled.
                    if (duty.IsCancelled)
                    {
                        return (Color)Application.Current.Resources["Cancelled"];
                    }
                    else if ((duty.ResourceRequirementType == ResourceRequirementType.Standby && duty.AppFeatures.StandbyDutyViewSameAsHealthRoster.IsEnabled) || (duty.ResourceRequirementType == ResourceRequirementType.AdHocStandby && duty.AppFeatures.StandbyDutyViewSameAsHealthRoster.IsEnabled) || (duty.DutyType == DutyType.HalfLoaded && duty.AppFeatures.StandbyDutyViewSameAsHealthRoster.IsEnabled))
                    {
                        // Standby, ad hoc standby and half-loaded duties take this colour only
                        // while the StandbyDutyViewSameAsHealthRoster feature is enabled; with it
                        // off, they go on to the vacancy and shift-type checks.
                        return (Color)Application.Current.Resources["StandBy"];
                    }
                    else if (duty.DutyType == DutyType.Vacant || duty.ActivityStatusName?.ToLower() == "resourcingunitfilled" || duty.ActivityStatusName?.ToLower() == "vacant" || duty.ActivityStatusName?.ToLower() == "unfilled")
                    {
                        // Status names are compared in lower case, so "Vacant" and "VACANT" both
                        // match, and a null name matches none. Here "resourcingunitfilled" counts
                        // as unfilled, unlike in GetActivityColor.
                        return (Color)Application.Current.Resources["UnfilledDuty"];
                    }
                    else
                    {
                        /*
                         * If the duty is only half loaded, then it should be the StandBy colour
                         */
                        return GetAvailableShiftTypeColor(duty.ShiftType, duty.AppFeatures?.StandbyDutyViewSameAsHealthRoster?.IsEnabled);
                    }
                }                
            }
            else if (rosterItem.RosterItemType == RosterItemType.Leave)
            {
                // Leave items share the Cancelled colour.
                return (Color)Application.Current.Resources["Cancelled"];
            }
            else if (rosterItem.RosterItemType == RosterItemType.ActivityTimeBookingCodeOrPublic)
            {
                // Booking-code or public items share the approved unavailability colour.
                return (Color)Application.Current.Resources["Unavailability"];
            }
            else if (rosterItem.RosterItemType == RosterItemType.TradingBoard)
            {
                return (Color)Application.Current.Resources["OrangeColor"];
            }
            else if (rosterItem.RosterItemType == RosterItemType.RequestedDuty)
            {
                if (rosterItem is DutyModel duty)
                {
                    // A requested duty skips the cancellation and standby checks that plain duties
                    // get and goes straight to vacancy, then to shift type.
                    if (duty.DutyType == DutyType.Vacant || duty.ActivityStatusName?.ToLower() == "resourcingunitfilled" || duty.ActivityStatusName?.ToLower() == "vacant" || duty.ActivityStatusName?.ToLower() == "unfilled")
                    {
                        return (Color)Application.Current.Resources["UnfilledDuty"];
                    }
                    else
                    {
                        /*
                         * If the duty is only half loaded, then it should be the StandBy colour
                         */
                        return GetAvailableShiftTypeColor(duty.ShiftType, duty.AppFeatures?.StandbyDutyViewSameAsHealthRoster?.IsEnabled);
                    }

                    
                }
            }
            else if  (rosterItem.RosterItemType == RosterItemType.ExternalDuty)
            {
                if (rosterItem is ExternalCalendarEventDutyModel duty)
                {
                    // Keeps the external event's own red, green and blue values and replaces only
                    // the alpha with 51.
                    return Color.FromRgba(duty.Color.R, duty.Color.G, duty.Color.B, 51); // 20% Opacity
                }
            }
            // Reached by any item type not handled above, and by handled types whose item is of
            // the wrong class or has an unmatched status.
            return Color.Accent;
        }


        /// <summary>
        /// Maps an activity's status string without regard to case. A null or unrecognised status
        /// falls back on isAssigned: assigned gives the day colour and unassigned gives the
        /// unfilled colour.
        /// </summary>
        internal static Color GetActivityColor(string vacantStatus, bool isAssigned = false)
        {
            if (vacantStatus?.ToLower() == "vacant")
            {
                return (Color)Application.Current.Resources["UnfilledDuty"];
            }
            else if (vacantStatus?.ToLower() == "resourcingunitfilled" || vacantStatus?.ToLower() == "partial")
            {
                // Partially filled activities use the standby colour.
                return (Color)Application.Current.Resources["StandBy"];
            }
            else if (vacantStatus?.ToLower() == "filled")
            {
                return (Color)Application.Current.Resources["NormalDayDuty"];
            }
            else
            {
                if (isAssigned)
                {
                    return (Color)Application.Current.Resources["NormalDayDuty"];
                }
                else
                {
                    return (Color)Application.Current.Resources["UnfilledDuty"];
                }
            }
        }

        public static Color NonEffectiveStatusToColor(IDutyModel dutyModel)
        {
            // Only Requested is singled out; every other status gets the grey text colour.
            if (dutyModel.NonEffectiveStatus == NonEffectiveStatus.Requested)
                return (Color)Application.Current.Resources["RequestedTypeDutyGoldColor"];
            else
                return (Color)Application.Current.Resources["TextMessageGray"];
        }

        public static Color LeaveIconToColor(LeaveIcons leaveIcon)
        {            
            // Future and past variants share one colour, so only whether the icon means requested
            // or rejected decides the result.
            if (leaveIcon == LeaveIcons.RequestedForFuture || leaveIcon == LeaveIcons.RequestedForPast)
                return (Color)Application.Current.Resources["RequestedTypeDutyGoldColor"];
            else if (leaveIcon == LeaveIcons.RejectedForFuture || leaveIcon == LeaveIcons.RejectedForPast)
                return (Color)Application.Current.Resources["LeaveRed"];
            else
                return (Color)Application.Current.Resources["TextMessageGray"];
        }

        public static Color GetDutyResourceColor(DutyResourceModel drm)
        {
            // Uses the same two colours as the isAssigned fallback in GetActivityColor.
            if (drm.IsAssigned)
            {
                return (Color)Application.Current.Resources["NormalDayDuty"];
            }
            else
            {
                return (Color)Application.Current.Resources["UnfilledDuty"];
            }
        }

        public static Color TemporaryStaffDutyIconColor(bool isBank, bool isAgency, bool isCloudStaff = false)
        {
            // Bank is checked before agency, so a person flagged as both gets LateDuty. Only
            // agency without bank gets purple, and neither flag also gives LateDuty.
            if (isBank)
                return (Color)Application.Current.Resources["LateDuty"];
            else if (isAgency)
                return (Color)Application.Current.Resources["IconPurple"];
            else
                return (Color)Application.Current.Resources["LateDuty"];
        }

        public static Color GetAvailableShiftTypeColor(string shiftType)
        {
            // The TryParse result is not checked. A name that matches, compared case-sensitively,
            // gives its colour, so "Night" gives NightDuty; a string that does not parse leaves
            // value at the enum's default, and the switch picks the colour from that.
            ShiftType.TryParse(shiftType, out ShiftType value);
            return GetAvailableShiftTypeColor(value);
        }

        private static Color GetAvailableShiftTypeColor(ShiftType shiftType, bool? standbyDutyViewSameAsHealthRoster = true)
        {
            switch (shiftType)
            {
                case ShiftType.Day:
                    return (Color)Application.Current.Resources["NormalDayDuty"];
                // Call-out, rest and ADO shifts share the day-off colour.
                case ShiftType.CallOut:
                case ShiftType.Rest:
                case ShiftType.ADO:
                    return (Color)Application.Current.Resources["DayOff"];
                // StandBy shifts use the OnCall key, not the StandBy key that GetRosterItemColor
                // uses for standby duties.
                case ShiftType.StandBy:
                case ShiftType.OnCall:
                    return (Color)Application.Current.Resources["OnCall"];
                case ShiftType.Evening:
                    return (Color)Application.Current.Resources["LateDuty"];
                case ShiftType.Night:
                    return (Color)Application.Current.Resources["NightDuty"];
                // A half-loaded duty is a DutyType here, which GetRosterItemColor gives the StandBy
                // colour. Any unlisted or undefined value shares the day colour.
                default:
                    return (Color)Application.Current.Resources["NormalDayDuty"];
            }
        }
    }
}
