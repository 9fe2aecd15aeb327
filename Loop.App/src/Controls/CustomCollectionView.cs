using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// A collection view that tells whether the user is scrolling it; the renderer sets
    /// IsScrolling.
    /// </summary>
    public class CustomCollectionView : CollectionView
    {
        public static readonly BindableProperty IsScrollingProperty = BindableProperty.Create(nameof(IsScrolling), typeof(bool), typeof(CustomCollectionView), false, BindingMode.OneWayToSource);

        public bool IsScrolling
        {
            get => (bool)GetValue(IsScrollingProperty);
            set => SetValue(IsScrollingProperty, value);
        }
    }
}
