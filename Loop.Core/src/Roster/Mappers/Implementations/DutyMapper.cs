/*
 * Implements IDutyMapper by holding the services it depends on: localization, icon and common
 * roster mapping, one mapper for each duty part such as allowances, notes or rest periods, a text
 * formatter and a roster item feature service. The constructor is the only place these are set,
 * and every field stays fixed for the instance's lifetime.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models;
using Loop.Core.Roster.Services;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// A literal, so it reads "0.00" in every culture rather than following the current
        /// culture's decimal separator.
        /// </summary>
        private const string ZeroTotalDutyCost = "0.00";
        private readonly ILocalizationService _localizationService;
        private readonly IRosterIconMapper _iconMapper;
        private readonly IRosterCommonMapper _rosterCommonMapper;
        private readonly IDutyAllowanceMapper _dutyAllowanceMapper;
        private readonly IDutyLocationMapper _dutyLocationMapper;
        private readonly IDutyNoteMapper _dutyNoteMapper;
        private readonly IDutyOvertimeMapper _dutyOvertimeMapper;
        private readonly IDutyPayFlagMapper _dutyPayFlagMapper;
        private readonly IDutyRestPeriodMapper _dutyRestPeriodMapper;
        private readonly IAssignedStaffMapper _assignedStaffMapper;
        private readonly ITextFormatter _textFormatter;
        private readonly IRosterItemAppFeatureService _rosterItemAppFeatureService;

        /// <summary>
        /// Receives every collaborator through injection and keeps each one as given, with no null
        /// checks or defaults.
        /// </summary>
        public DutyMapper(
            ILocalizationService localizationService,
            IRosterIconMapper iconMapper,
            IRosterCommonMapper rosterCommonMapper,
            IDutyAllowanceMapper dutyAllowanceMapper,
            IDutyLocationMapper dutyLocationMapper,
            IDutyNoteMapper dutyNoteMapper,
            IDutyOvertimeMapper dutyOvertimeMapper,
            IDutyPayFlagMapper dutyPayFlagMapper,
            IDutyRestPeriodMapper dutyRestPeriodMapper,
            IAssignedStaffMapper assignedStaffMapper,
            ITextFormatter textFormatter,
            IRosterItemAppFeatureService rosterItemAppFeatureService)
        {
            // Fields are readonly, so these assignments must happen here; no other member can
            // replace a dependency later.
            _localizationService = localizationService;
            _iconMapper = iconMapper;
            _rosterCommonMapper = rosterCommonMapper;
            _dutyAllowanceMapper = dutyAllowanceMapper;
            _dutyLocationMapper = dutyLocationMapper;
            _dutyNoteMapper = dutyNoteMapper;
            _dutyOvertimeMapper = dutyOvertimeMapper;
            _dutyPayFlagMapper = dutyPayFlagMapper;
            _dutyRestPeriodMapper = dutyRestPeriodMapper;
            _assignedStaffMapper = assignedStaffMapper;
            _textFormatter = textFormatter;
            _rosterItemAppFeatureService = rosterItemAppFeatureService;
        }
    }
}
