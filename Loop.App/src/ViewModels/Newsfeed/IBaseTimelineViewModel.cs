/*
 * Extends IRefreshViewModel with a settable integer TimelineId.
 */
using Loop.App.Mvvm;

namespace Loop.App.ViewModels.Newsfeed
{
    public interface IBaseTimelineViewModel : IRefreshViewModel
    {
        int TimelineId { get; set; }
    }
}
