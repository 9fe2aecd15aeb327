namespace Loop.App.Services
{
    /// <summary>
    /// The timelines' image handling, registered for the timeline view models.
    /// </summary>
    public interface IImageControlService
    {
    }
}
