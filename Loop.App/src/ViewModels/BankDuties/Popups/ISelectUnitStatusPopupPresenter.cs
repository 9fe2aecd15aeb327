using Loop.Presentation.Abstractions;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Presenter of the unit status popup; the view model calls the base state methods on it.
    /// </summary>
    public interface ISelectUnitStatusPopupPresenter : IBasePresenter
    {
    }
}
