/*
 * Holds a selected month name and year name as two strings; each setter goes through the base
 * SetProperty helper instead of writing the field directly.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.PayPeriodConfirmation
{
    public class PayPeriodConfirmationHistoricalTabFilterSettings : ObservableObject
    {
        private string _selectedMonthName;
        private string _selectedYearName;

        public string SelectedMonthName
        {
            get => _selectedMonthName;
            set => SetProperty(ref _selectedMonthName, value);
        }

        public string SelectedYearName
        {
            get => _selectedYearName;
            set => SetProperty(ref _selectedYearName, value);
        }
    }
}
