/*
 * Declares a day of roster duties by its date and whether it is selected.
 */
using System;

namespace Loop.Core.Roster.Models.Common
{
    public interface IRosterDutiesDay
    {
        DateTime Date { get; set; }
        
        bool IsSelected { get; set; }
    }
}
