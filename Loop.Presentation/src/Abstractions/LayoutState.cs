/*
 * Layout states of a view model; None, the zero value, is where a new view model starts.
 */
namespace Loop.Presentation.Abstractions
{
    public enum LayoutState
    {
        None,
        Loading,
        Saving,
        Success,
        Error,
        Empty,
        Custom
    }
}
