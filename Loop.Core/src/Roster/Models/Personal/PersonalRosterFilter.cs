/*
 * Holds the on and off options for what a personal roster view shows: booked duties,
 * availabilities, cancelled duties, leave percentage, declined requests, week numbers, available
 * bank duties and activity names. Each option is a bool backing field with a property that writes
 * through SetProperty. No constructor sets them, so a new filter starts with every option false.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Personal
{
    public class PersonalRosterFilter : ObservableObject
    {
        /// <summary>
        /// Backing fields for the eight options below; bool fields start as false.
        /// </summary>
        bool _showBookedDutiesAndUnAvailabilities;
        bool _showAvailabilitiesExcludingBank;
        bool _showCancelledDuties;
        bool _showStaffLeavePercentage;
        bool _showDeclinedDutyRequests;
        bool _showWeekNumbers;
        bool _showAvailableBankDuties;
        bool _showActivityName;

        /// <summary>
        /// Every option follows the same pair of backing field and SetProperty setter, so adding an
        /// option means adding both parts.
        /// </summary>
        public bool ShowBookedDutiesAndUnAvailabilities
        {
            get { return _showBookedDutiesAndUnAvailabilities; }
            set { SetProperty(ref _showBookedDutiesAndUnAvailabilities, value); }
        }

        public bool ShowAvailabilitiesExcludingBank
        {
            get { return _showAvailabilitiesExcludingBank; }
            set { SetProperty(ref _showAvailabilitiesExcludingBank, value); }
        }

        public bool ShowCancelledDuties
        {
            get { return _showCancelledDuties; }
            set { SetProperty(ref _showCancelledDuties, value); }
        }

        public bool ShowStaffLeavePercentage
        {
            get { return _showStaffLeavePercentage; }
            set { SetProperty(ref _showStaffLeavePercentage, value); }
        }

        public bool ShowDeclinedDutyRequests
        {
            get { return _showDeclinedDutyRequests; }
            set { SetProperty(ref _showDeclinedDutyRequests, value); }
        }

        public bool ShowWeekNumbers
        {
            get { return _showWeekNumbers; }
            set { SetProperty(ref _showWeekNumbers, value); }
        }

        public bool ShowAvailableBankDuties
        {
            get { return _showAvailableBankDuties; }
            set { SetProperty(ref _showAvailableBankDuties, value); }
        }

        public bool ShowActivityName
        {
            get { return _showActivityName; }
            set { SetProperty(ref _showActivityName, value); }
        }
    }

}
