/*
 * Test doubles for roster mapping. PlainIcons satisfies IRosterIconMapper without assigning icons.
 * Its lookups return empty sequences, null, or keys carrying only the icon passed in, and its Set
 * methods leave models unchanged. RosterMappers.Duty builds a DutyMapper from the real part
 * mappers, with localization that returns keys untranslated.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Features;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Mappers.Implementations;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Services.Implementations;
using Loop.Core.Services;
using Loop.Tests.CoreBase;

namespace Loop.Tests.CoreRoster
{
    /// <summary>
    /// Hands out bare icon keys and sets no icons.
    /// </summary>
    internal class PlainIcons : IRosterIconMapper
    {
        /// <summary>
        /// Empty, so mapped models get no icon keys from these lookups.
        /// </summary>
        public IEnumerable<IconKey> GetDutyIconKeys(IList<string> icons) => Enumerable.Empty<IconKey>();
        public IEnumerable<IconKey> GetNonEffectiveIconKeys(IList<string> icons) => Enumerable.Empty<IconKey>();
        public IEnumerable<LeaveIconKey> GetLeaveIconKeys(ILeaveItem leaveItem) => Enumerable.Empty<LeaveIconKey>();
        /// <summary>
        /// A key holding just the given icon, with its other members left unset.
        /// </summary>
        public IconKey GetDutyIconKey(DutyIcon icon) => new IconKey { DutyIcon = icon };
        public IconKey GetNonEffectiveIconKey(NonEffectiveIcon icon) => new IconKey { NonEffectiveIcon = icon };
        /// <summary>
        /// Leave and fulfillment lookups return null, so callers get no key.
        /// </summary>
        public LeaveIconKey GetLeaveIconKey(LeaveIcons icon) => null;
        /// <summary>
        /// The Set methods do nothing, leaving duty, non-effective and activity models without
        /// icons.
        /// </summary>
        public void SetAdditionalDutyIconKeyDescription(DutyModel duty) { }
        public void SetAdditionalIconsBasedOnDuty(DutyModel duty) { }
        public void SetDutyIcons(DutyModel duty) { }
        public void SetNonEffectiveIcons(INonEffectiveForPerson nonEffective) { }
        public IEnumerable<IconKey> MapOnCallDutyIcons(OnCallDuty duty) => Enumerable.Empty<IconKey>();
        public IEnumerable<IconKey> MapBankDutyIcons(BankDuty duty, AppFeatures x) => Enumerable.Empty<IconKey>();
        public IconKey GetFulFillmentIconKey(FulfillmentType icon) => null;
        public void SetActivityIcons(Activity activity) { }
        public IEnumerable<IconKey> MapCallOutIcons(CallOut duty) => Enumerable.Empty<IconKey>();
    }

    internal static class RosterMappers
    {
        /// <summary>
        /// The duty mapper with its part mappers as the app registers them (assigned staff is not
        /// on the paths tested).
        /// </summary>
        public static DutyMapper Duty()
        {
            // One key-returning localization is shared, so any translated text in mapped duties
            // equals its key.
            var translation = new QueryHandlerTests.KeyLocalization();
            var common = new RosterCommonMapper(translation);
            // The same common mapper instance is shared by the allowance and overtime mappers.
            return new DutyMapper(translation, new PlainIcons(), common, new DutyAllowanceMapper(common), new DutyLocationMapper(),
                new DutyNoteMapper(), new DutyOvertimeMapper(common), new DutyPayFlagMapper(), new DutyRestPeriodMapper(), null,
                new TextFormatter(), new RosterItemAppFeatureService());
        }
    }
}
