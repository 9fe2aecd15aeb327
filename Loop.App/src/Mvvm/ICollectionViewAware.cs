namespace Loop.App.Mvvm
{
    /// <summary>
    /// A view model that scrolls its page's list: the page hands itself over when it binds.
    /// </summary>
    public interface ICollectionViewAware
    {
        ICollectionViewContainer CollectionViewContainer { get; set; }
    }
}
