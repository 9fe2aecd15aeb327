using Loop.Presentation.Abstractions;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// View model of the unit status popup, as its presenter and navigator see it.
    /// </summary>
    public interface ISelectUnitStatusPopupViewModel : IBasePopupViewModel
    {
    }
}
