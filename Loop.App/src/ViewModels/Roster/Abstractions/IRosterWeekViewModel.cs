/*
 * Declares a settable selected customer and a method that applies a personal roster filter to a
 * week view model.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Personal;

namespace Loop.App.ViewModels.Roster.Abstractions
{
    public interface IRosterWeekViewModel
    {
        Customer SelectedCustomer { get; set; }

        void SetPersonalRosterFilter(PersonalRosterFilter personalRosterFilter);
    }
}
