using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AvailableShiftTypes
{
    /// <summary>
    /// Presenter of the available shift types screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IAvailableShiftTypesPresenter : IBasePresenter
    {
    }
}
