namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// The timelines' image handling, registered for the timeline view models.
    /// </summary>
    public class ImageControlService : IImageControlService
    {
    }
}
