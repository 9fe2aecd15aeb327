namespace Loop.Presentation.Abstractions
{
    /// <summary>
    /// Navigator of a popup; BasePopupNavigator sends its back calls through the popup stack.
    /// </summary>
    public interface IBasePopupNavigator : IBaseNavigator
    {
    }
}
