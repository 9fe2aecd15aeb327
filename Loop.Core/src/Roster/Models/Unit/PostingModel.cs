/*
 * Plain data holder for a posting within a unit. It carries unit and posting ids and names,
 * validity dates, and bank-unit and primary flags, all as auto-properties with no logic.
 */
using System;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Unit
{
    public class PostingModel : ObservableObject
    {
        public string UnitId { get; set; }
        public string UnitName { get; set; }
        public string PostingId { get; set; }
        public string PostingName { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public bool IsInBankUnit { get; set; }
        public bool IsPrimary { get; set; }
    }
}
