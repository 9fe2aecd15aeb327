/*
 * Error message popup navigator with a single route back.
 */
using System.Threading.Tasks;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    public interface IErrorMessagePopupNavigator : IBasePopupNavigator
    {
        Task NavigateBack();
    }
}
