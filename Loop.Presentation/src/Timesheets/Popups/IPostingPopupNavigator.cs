/*
 * Declares how the posting popup closes, returning the selected posting to the previous page.
 */
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.Popups
{
    public interface IPostingPopupNavigator : IBasePopupNavigator, IBaseNavigator, IDestructible
    {
        Task NavigateBack(PostingModel personPostingPerUnit);
    }
}
