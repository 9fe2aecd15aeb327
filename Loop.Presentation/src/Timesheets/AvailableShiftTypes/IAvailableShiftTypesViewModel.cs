using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AvailableShiftTypes
{
    /// <summary>
    /// View model of the available shift types screen, as its presenter and navigator see it.
    /// </summary>
    public interface IAvailableShiftTypesViewModel : IBaseViewModel
    {
    }
}
