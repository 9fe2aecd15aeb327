/*
 * View model contract seen by presenters: layout state and custom key, title, navigation and busy
 * flags, connectivity, and refresh, plus the lifecycle interfaces it extends.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    public interface IBaseViewModel : IViewModel, IDestructible, INavigationAware, INavigatedAware, IConnectivityAware, IApplicationLifecycleAware
    {
        LayoutState State { get; set; }
        string CustomStateKey { get; set; }
        string Title { get; set; }
        bool CanNavigate { get; set; }
        bool IsBusy { get; set; }
        bool IsRefreshing { get; set; }
        bool IsInternetConnected { get; set; }
        Task RefreshAsync();
    }
}
