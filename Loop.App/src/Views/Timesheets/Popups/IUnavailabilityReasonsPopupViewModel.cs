/*
 * An empty popup view-model contract that adds no members to IBasePopupViewModel.
 */
using Loop.Presentation.Abstractions;

namespace Loop.App.Views.Timesheets.Popups
{
    public interface IUnavailabilityReasonsPopupViewModel : IBasePopupViewModel
    {
    }
}
