/*
 * Wraps a sequence of grouped duty rows together with two counts, one for bank duties and one for
 * cloud staff duties to skip. Every property notifies through SetProperty, and none is derived
 * from another or computed here.
 */
using Loop.Framework.Core.Mvvm;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.Duties
{
    using System.Collections.Generic;

    public class GroupedDutiesModel : ObservableObject
    {
        public IEnumerable<GroupedDutyModel> GroupedDuties
        {
            get => _groupedDuties;
            set => SetProperty(ref _groupedDuties, value);
        }

        public int BankDutiesToSkip
        {
            get => _bankDutiesToSkip;
            set => SetProperty(ref _bankDutiesToSkip, value);
        }

        public int CloudStaffDutiesToSkip
        {
            get => _cloudStaffDutiesToSkip;
            set => SetProperty(ref _cloudStaffDutiesToSkip, value);
        }

        #region Private Fields
        /// <summary>
        /// The sequence is replaced as a whole. Changes made inside the same sequence raise no
        /// notification from this class.
        /// </summary>
        IEnumerable<GroupedDutyModel> _groupedDuties;
        private int _bankDutiesToSkip;
        private int _cloudStaffDutiesToSkip;
        #endregion
    }

}
