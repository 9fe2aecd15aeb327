/*
 * Holds plain grade and grade-type records with no behaviour; GradeType adds an ordering, a
 * validity window and a set of flags.
 */
using System;

namespace Loop.Core.Roster.Models.Grades
{
    public class Grade
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
    }

    public class GradeType
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ExternalReference { get; set; }
        public int SortOrder { get; set; }
        public int ComplianceGracePeriod { get; set; }
        public bool UsedInHppdCalculation { get; set; }
        public bool SetCancelDemandOnAddEditUnavailability { get; set; }
        public bool IsTraining { get; set; }
        public bool HideInRosterAnalysis { get; set; }
        public bool CanSendDutiesToCloudStaff { get; set; }
        /// <summary>
        /// Both bounds are non-nullable DateTime, so an unset bound reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
    }
}
