namespace Loop.App.Views.Timeline
{
    /// <summary>
    /// A timeline's poll in a list; the timeline binds its commands.
    /// </summary>
    public class TimelinePollPostCell : TimelinePollPostView
    {
    }
}
