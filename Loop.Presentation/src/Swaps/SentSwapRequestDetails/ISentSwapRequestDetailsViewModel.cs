using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SentSwapRequestDetails
{
    /// <summary>
    /// View model of the sent swap request details screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISentSwapRequestDetailsViewModel : IBaseViewModel
    {
    }
}
