namespace Loop.App.Views.Timeline
{
    /// <summary>
    /// A timeline's post in a list; the timeline binds its commands.
    /// </summary>
    public class TimelinePostCell : TimelinePostView
    {
    }
}
