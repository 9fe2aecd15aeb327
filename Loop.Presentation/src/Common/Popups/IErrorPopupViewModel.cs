using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    /// <summary>
    /// View model of the error popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IErrorPopupViewModel : IBasePopupViewModel
    {
    }
}
