/*
 * Bundles a timeline's posts with its profile query result and its page and group header data so
 * they travel as one value.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;
using Loop.Core.RequestHandlers;

namespace Loop.Core.Social.Timeline.Models
{
    public class TimelineInfoAndPostsModel
    {
        public IEnumerable<TimelinePostModel> TimelinePosts { get; set; }
        public QueryResult<ProfileFeedTimelineDto> ProfileTimeline { get; set; }
        public PageInfoModel PageInfo { get; set; }
        public GroupInfoModel GroupInfo { get; set; }
    }
}
