/*
 * Models a user's unit postings and chooses which one is selected for a date range.
 * RosterUnitPosting carries one posting and uses IsValid to decide whether that posting counts for
 * a range. RosterUnits keeps the full UnitPostings list, and FilterValidUnitPostings rebuilds
 * ValidUnitPostings and DistinctValidUnits from that list. It then keeps the earlier selection,
 * matched by UnitId, or falls back to a default. SelectUnit clears IsSelected on every posting in
 * ValidUnitPostings before flagging the chosen one, so ValidUnitPostings must be built first.
 */
using Loop.Core.Utilities;
using Loop.Framework.Core.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Loop.Core.Roster.Models.Unit
{
    public class RosterUnitPosting : ObservableObject
    {
        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        private string _unitName;
        public string UnitName
        {
            get => _unitName;
            set => SetProperty(ref _unitName, value);
        }

        public string UnitId { get; set; }
        public string PostingId { get; set; }
        public bool IsPrimary { get; set; }
        public string PostingName { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public bool IsInBankUnit { get; set; }

        /// <summary>
        /// Bank-unit postings never count. Both dates at default means the posting has no bounds
        /// and is valid. Otherwise only the date parts are compared, and the posting is rejected
        /// only when both dates fall before from or both fall after to. For example, ValidFrom 1
        /// Mar and ValidTo 10 Mar against the range 5–20 Mar is kept, because only ValidFrom is
        /// before 5 Mar.
        /// </summary>
        public bool IsValid(DateTime from, DateTime to)
        {
            if (IsInBankUnit)
                return false;

            if (ValidFrom == default && ValidTo == default)
                return true;

            if ((ValidFrom.Date < from.Date && ValidTo.Date < from.Date) ||
                (ValidFrom.Date > to.Date && ValidTo.Date > to.Date))
                return false;

            return true;
        }
    }

    public class RosterUnits : ObservableObject
    {
        private string _trustName;
        public string TrustName
        {
            get => _trustName;
            set => SetProperty(ref _trustName, value);
        }

        private RosterUnitPosting _selectedUnit;
        public RosterUnitPosting SelectedUnitPosting
        {
            get => _selectedUnit;
            set => SetProperty(ref _selectedUnit, value);
        }

        private ObservableCollection<RosterUnitPosting> _validUnitPostings;
        public ObservableCollection<RosterUnitPosting> ValidUnitPostings
        {
            get => _validUnitPostings;
            set => SetProperty(ref _validUnitPostings, value);
        }

        private ObservableCollection<RosterUnitPosting> _distinctValidUnits;
        public ObservableCollection<RosterUnitPosting> DistinctValidUnits
        {
            get => _distinctValidUnits;
            set => SetProperty(ref _distinctValidUnits, value);
        }

        public IEnumerable<RosterUnitPosting> UnitPostings { get; set; }

        /// <summary>
        /// A null UnitPostings gives empty collections. Valid postings are ordered by ValidFrom
        /// before both collections are built. The earlier selection is matched by UnitId, not by
        /// reference, so another posting of the same unit can become the selection. When nothing
        /// matches, the default rule applies. Returns the resulting selection, which may be null.
        /// </summary>
        public RosterUnitPosting FilterValidUnitPostings(DateTime from, DateTime to)
        {
            var orderedValidUnits = UnitPostings?.Where(x => x.IsValid(from, to))
                                                .OrderBy(x => x.ValidFrom)
                                                .ToList() ?? new List<RosterUnitPosting>();

            ValidUnitPostings = new ObservableCollection<RosterUnitPosting>(orderedValidUnits);
            DistinctValidUnits = new ObservableCollection<RosterUnitPosting>(
                IEnumerableExtensions.DistinctBy(orderedValidUnits, x => x.UnitId));

            // SelectedUnitPosting still holds the selection from before this call at this point.
            // Its UnitId is the key carried over to the new valid set.
            var selectedUnit = ValidUnitPostings.FirstOrDefault(x => x.UnitId == SelectedUnitPosting?.UnitId);
            if (selectedUnit == null)
            {
                SetDefaultSelectedUnit();
            }
            else
            {
                SelectUnit(selectedUnit);
            }

            return SelectedUnitPosting;
        }

        /// <summary>
        /// Does nothing while ValidUnitPostings is null. rosterUnit is neither checked for
        /// membership nor null-checked, so a null argument throws once the collection exists.
        /// </summary>
        public void SelectUnit(RosterUnitPosting rosterUnit)
        {
            if (ValidUnitPostings != null)
            {
                foreach (var unit in ValidUnitPostings)
                {
                    unit.IsSelected = false;
                }
                rosterUnit.IsSelected = true;
                SelectedUnitPosting = rosterUnit;
                RaisePropertyChanged(nameof(SelectedUnitPosting));
                RaisePropertyChanged("UnitName");
            }
        }

        /// <summary>
        /// Prefers the first primary posting, otherwise the first valid posting in ValidFrom order.
        /// When neither exists, or the collection is null, it sets SelectedUnitPosting to null and
        /// leaves existing IsSelected flags as they are.
        /// </summary>
        public void SetDefaultSelectedUnit()
        {
            var defaultUnit = ValidUnitPostings?.FirstOrDefault(x => x.IsPrimary) ?? ValidUnitPostings?.FirstOrDefault();
            if (defaultUnit != null)
            {
                SelectUnit(defaultUnit);
                return;
            }

            SelectedUnitPosting = null;
        }
    }
}
