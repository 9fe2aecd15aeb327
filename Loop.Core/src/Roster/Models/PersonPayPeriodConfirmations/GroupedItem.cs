/*
 * Groups pay period confirmations under a title by being a list of them itself, and reports a
 * combined height for the whole group.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.PersonPayPeriodConfirmations
{
    public class GroupedItem : List<PersonPayPeriodConfirmationContract>
    {
        const int ItemHeight = 70;
        public string GroupTitle { get; set; }
        public GroupedItem(string title, List<PersonPayPeriodConfirmationContract> contracts) : base(contracts)
        {
            GroupTitle = title;
        }

        public int TotalHeight
        {
            // Each entry counts a fixed 70, so 3 entries give 210 and an empty group gives 0.
            get { return Count * ItemHeight; }
        }
    }
}
