/*
 * Supplies a reusable view for an empty collection with two bindable properties: setting
 * NoResultsText copies the new string into NoResultsLabel through a property-changed callback,
 * while IsEmpty is only stored and returned here.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CollectionViewEmptyView : ContentView
    {
        public static BindableProperty IsEmptyProperty =
            BindableProperty.Create("IsEmpty", typeof(bool), typeof(CollectionViewEmptyView), false, BindingMode.OneWay);

        /// <summary>
        /// Defaults to an empty string, so the callback fires only once a different value is set.
        /// </summary>
        public static BindableProperty NoResultsTextProperty =
            BindableProperty.Create("NoResultsText", typeof(string), typeof(CollectionViewEmptyView), string.Empty, BindingMode.OneWay, null, OnNoResultsTextPropertyChanged);

        public CollectionViewEmptyView()
        {
            InitializeComponent();
        }

        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            set { SetValue(IsEmptyProperty, value); }
        }

        public string NoResultsText
        {
            get { return (string)GetValue(NoResultsTextProperty); }
            set { SetValue(NoResultsTextProperty, value); }
        }

        static void OnNoResultsTextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // The type check skips any other bindable object; a null new value reaches the label
            // as null.
            if (bindable is CollectionViewEmptyView collectionView)
                collectionView.NoResultsLabel.Text = (string)newvalue;
        }
    }
}
