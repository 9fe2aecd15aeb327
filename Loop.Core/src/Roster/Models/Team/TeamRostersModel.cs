using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Common;

namespace Loop.Core.Roster.Models.Team
{
    /// <summary>
    /// The teams of the team roster for a week, their filters, and the members that pass the
    /// filters grouped by team.
    /// </summary>
    public class TeamRostersModel
    {
        public List<TeamRosterModel> TeamRosters { get; set; }
        public TeamRosterFiltersModel Filters { get; set; }
        public ObservableRangeCollection<GroupedTeamRosterMembers> GroupedTeamRosterMembers { get; set; }
    }

    public class TeamRosterModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public IEnumerable<TeamRosterMember> Members { get; set; }
    }

    /// <summary>
    /// A person of a team with their duties, and per day of the week the duties shown. The
    /// column numbers place each weekday in the grid for the first day of the week in use.
    /// </summary>
    public class TeamRosterMember
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public byte[] Image { get; set; }
        public string Grade { get; set; }
        public bool IsGradeVisible { get; set; }
        public List<DutyModel> Duties { get; set; }
        public List<TeamRosterMemberDutiesDay> DutiesByDayForWeek { get; set; }
        public int MondayColumnNumber { get; set; }
        public int TuesdayColumnNumber { get; set; }
        public int WednesdayColumnNumber { get; set; }
        public int ThursdayColumnNumber { get; set; }
        public int FridayColumnNumber { get; set; }
        public int SaturdayColumnNumber { get; set; }
        public int SundayColumnNumber { get; set; }
    }

    public class TeamRosterMemberDutiesDay
    {
        public TeamRosterMemberDutiesDay(DateTime date)
        {
            Date = date;
            Duties = new List<DutyModel>();
        }

        public DateTime Date { get; }
        public List<DutyModel> Duties { get; set; }
        public bool HasDuties => Duties?.Any() == true;
    }

    /// <summary>
    /// The members of one team that pass the filters, titled with the team's name.
    /// </summary>
    public class GroupedTeamRosterMembers : List<TeamRosterMember>
    {
        public GroupedTeamRosterMembers(string name, IEnumerable<TeamRosterMember> members) : base(members ?? Enumerable.Empty<TeamRosterMember>())
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// The ids a duty is filtered by in the team roster.
    /// </summary>
    public class TeamDutyFilters
    {
        public ShiftType ShiftType { get; set; }
        public string ShiftTypeFilter { get; set; }
        public string FulfillmentTypeFilter { get; set; }
        public string LocationTypeIdFilter { get; set; }
        public string LocationIdFilter { get; set; }
        public string GradeTypeIdFilter { get; set; }
        public string ActivityCategoryIdFilter { get; set; }
        public string ActivityBenchmarkIdFilter { get; set; }
        public string ActivityTypeIdFilter { get; set; }
    }
}
