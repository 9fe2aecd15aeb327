/*
 * Declares a call that receives an updated TimelinePostModel.
 */
using Loop.Core.Social.Timeline.Models;

namespace Loop.App.ViewModels.Newsfeed.Abstractions
{
    public interface ITimelinePostUpdater
    {
        void UpdatePost(TimelinePostModel updatedPost);
    }
}
