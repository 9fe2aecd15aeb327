namespace Loop.Presentation.Abstractions
{
    /// <summary>
    /// View model of a popup page.
    /// </summary>
    public interface IBasePopupViewModel : IBaseViewModel
    {
    }
}
