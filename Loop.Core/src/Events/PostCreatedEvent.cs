/*
 * Pub/sub event whose payload is a newly created timeline post.
 */
using Loop.Core.Social.Timeline.Models;
using Loop.Framework.Core.Events;

namespace Loop.Core.Events
{
    public class PostCreatedEvent : PubSubEvent<TimelinePostModel>
    {
    }
}
