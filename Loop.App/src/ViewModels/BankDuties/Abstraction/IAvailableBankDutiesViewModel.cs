/*
 * Declares how bank duty filter settings are handed to the available bank duties view model.
 */
using Loop.Core.Roster.Models.BankDuties;

namespace Loop.App.ViewModels.BankDuties.Abstraction
{
    public interface IAvailableBankDutiesViewModel
    {
        void SetDutyFilterSettings(BankDutyFilterSettings filterSettings);
    }
}
