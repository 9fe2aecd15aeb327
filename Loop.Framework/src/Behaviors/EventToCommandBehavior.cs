namespace Loop.Framework.Behaviors
{
    /// <summary>
    /// Runs Command when the event named EventName of the view it is attached to is raised; the
    /// framework's name for the toolkit behaviour that does this.
    /// </summary>
    public class EventToCommandBehavior : Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior
    {
    }
}
