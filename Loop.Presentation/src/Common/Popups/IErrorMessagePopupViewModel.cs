using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    /// <summary>
    /// View model of the error message popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IErrorMessagePopupViewModel : IBasePopupViewModel
    {
    }
}
