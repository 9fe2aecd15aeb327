/*
 * A content view for an empty searchable collection, exposing a search term and a no-results
 * message as bindable properties. Only the message has a change callback, which copies each new
 * value into NoResultsLabel; SearchTerm has no callback here.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.Mvvm;
using Loop.App.Converters;
using Loop.App.Utilities;

namespace Loop.App.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchableCollectionEmptyView : ContentView
    {
        public SearchableCollectionEmptyView()
        {
            // This must run before any NoResultsText change, since the callback writes to
            // NoResultsLabel, which this call creates.
            InitializeComponent();
        }

        public static BindableProperty SearchTermProperty = BindableProperty.Create(nameof(SearchTerm), typeof(string), typeof(SearchableCollectionEmptyView),
                                                    defaultValue: string.Empty, propertyChanged: null);

        public string SearchTerm
        {
            get => (string)GetValue(SearchTermProperty);
            set => SetValue(SearchTermProperty, value);
        }

        /// <summary>
        /// The callback does not fire for the default value, so the label shows this resource text
        /// only if the XAML itself sets it.
        /// </summary>
        public static BindableProperty NoResultsTextProperty = BindableProperty.Create(nameof(NoResultsText), typeof(string), typeof(SearchableCollectionEmptyView),
                                                    defaultValue: Loop.App.Resources.AppResources.NoSearchResultsMatchedYourFilter, defaultBindingMode: BindingMode.OneTime, propertyChanged: OnNoResultsTextPropertyChanged);

        public string NoResultsText
        {
            get => (string)GetValue(NoResultsTextProperty);
            set => SetValue(NoResultsTextProperty, value);
        }

        static void OnNoResultsTextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // If the sender is not this view type, the cast yields null and the change is ignored.
            var collectionEmptyView = bindable as SearchableCollectionEmptyView;

            if (collectionEmptyView != null)
            {
                collectionEmptyView.NoResultsLabel.Text = (string)newvalue;
            }
        }
    }
}
