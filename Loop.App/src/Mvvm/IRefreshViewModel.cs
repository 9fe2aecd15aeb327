using Loop.Framework.Commands;

namespace Loop.App.Mvvm
{
    /// <summary>
    /// A view model whose content can be reloaded, by pulling to refresh or by the page.
    /// </summary>
    public interface IRefreshViewModel
    {
        IAsyncCommand RefreshCommand { get; }

        bool IsRefreshing { get; set; }
    }
}
