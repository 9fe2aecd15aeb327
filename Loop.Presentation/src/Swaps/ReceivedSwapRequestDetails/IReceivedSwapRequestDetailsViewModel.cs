using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.ReceivedSwapRequestDetails
{
    /// <summary>
    /// View model of the received swap request details screen, as its presenter and navigator see it.
    /// </summary>
    public interface IReceivedSwapRequestDetailsViewModel : IBaseViewModel
    {
    }
}
