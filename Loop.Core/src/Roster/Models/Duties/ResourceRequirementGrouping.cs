using System.Collections.Generic;

namespace Loop.Core.Roster.Models.Duties
{
    using System.Collections.Generic;

    /// <summary>
    /// Staff grouped under one requirement name. This class raises no change notifications.
    /// </summary>
    public class ResourceRequirementGrouping
    {

        /// <summary>
        /// Holds name of requirement.
        /// </summary>
        public string RequirementName { get; set; }

        /// <summary>
        /// Holds DutyResource Model items of particular requirement.
        /// </summary>
        public List<DutyResourceModel> AlsoAssignedPeople { get; set; }

    }
}
