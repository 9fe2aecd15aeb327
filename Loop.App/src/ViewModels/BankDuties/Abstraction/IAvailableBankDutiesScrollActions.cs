/*
 * Declares a single scroll-to-bottom action for the available bank duties view.
 */
namespace Loop.App.ViewModels.BankDuties.Abstraction
{
    public interface IAvailableBankDutiesScrollActions
    {
        void ScrollToBottom();
    }
}
