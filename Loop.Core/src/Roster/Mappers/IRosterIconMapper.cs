/*
 * Declares how icon names and roster values become icon keys. The Get and Map methods return keys
 * for an icon value, a list of icon strings or an item. The Set methods return void, so they can
 * act only by changing the object passed in.
 */
using System.Collections.Generic;
using Loop.Core.Features;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Location;


namespace Loop.Core.Roster.Mappers
{
    public interface IRosterIconMapper
    {
        /// <summary>
        /// Duty and non-effective icons each have two forms: one takes a list of icon strings and
        /// returns many keys, the other takes a single enum value and returns one key.
        /// </summary>
        IEnumerable<IconKey> GetDutyIconKeys(IList<string> icons);
        IEnumerable<IconKey> GetNonEffectiveIconKeys(IList<string> icons);

        IEnumerable<LeaveIconKey> GetLeaveIconKeys(ILeaveItem leaveItem);
        IconKey GetDutyIconKey(DutyIcon icon);

        IconKey GetNonEffectiveIconKey(NonEffectiveIcon icon);
        
        LeaveIconKey GetLeaveIconKey(LeaveIcons icon);

        /// <summary>
        /// Has no return value, so any result is read back from the passed DutyModel afterwards.
        /// </summary>
        void SetAdditionalDutyIconKeyDescription(DutyModel duty);

        void SetAdditionalIconsBasedOnDuty(DutyModel duty);

        void SetDutyIcons(DutyModel duty);

        void SetNonEffectiveIcons(INonEffectiveForPerson nonEffective);

        IEnumerable<IconKey> MapOnCallDutyIcons(OnCallDuty duty);

        IEnumerable<IconKey> MapBankDutyIcons(BankDuty duty, AppFeatures x);

        IconKey GetFulFillmentIconKey(FulfillmentType icon);
        void SetActivityIcons(Activity activity);

        IEnumerable<IconKey> MapCallOutIcons(CallOut duty);
    }
}
