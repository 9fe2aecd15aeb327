using Xamarin.Forms;

namespace Loop.App.Mvvm
{
    /// <summary>
    /// A page that shows its list through View.
    /// </summary>
    public interface ICollectionViewContainer
    {
        CollectionView View { get; set; }
    }
}
