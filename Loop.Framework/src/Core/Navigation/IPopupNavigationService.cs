namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// Navigation that shows routes of popup pages on the popup stack, above the page on screen,
    /// and goes back through open popups first.
    /// </summary>
    public interface IPopupNavigationService : INavigationService
    {
    }
}
