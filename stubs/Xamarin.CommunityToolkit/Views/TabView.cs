// Stand-in for Xamarin.CommunityToolkit's TabView: a layout holding a tab strip, with one header per
// item of ItemSource built from ItemHeaderTemplate (the item is its binding context), and the
// selected tab's content (the selected item when it is a view). Tapping a header selects its tab;
// SelectedBadgeText shows beside the selected header. The strip sits above or below the content as
// TabStripPlacement says, TabStripHeight high. IsSwipeEnabled is held as given.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum TabStripPlacement
    {
        Top,
        Bottom
    }

    public class TabView : StackLayout
    {
        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(nameof(ItemSource), typeof(IEnumerable), typeof(TabView), null, propertyChanged: OnItemSourceChanged);

        public static readonly BindableProperty ItemHeaderTemplateProperty =
            BindableProperty.Create(nameof(ItemHeaderTemplate), typeof(DataTemplate), typeof(TabView), null, propertyChanged: OnTabsChanged);

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabView), 0, BindingMode.TwoWay, propertyChanged: OnTabsChanged);

        public static readonly BindableProperty SelectedBadgeTextProperty =
            BindableProperty.Create(nameof(SelectedBadgeText), typeof(string), typeof(TabView), null, propertyChanged: OnTabsChanged);

        public static readonly BindableProperty TabStripPlacementProperty =
            BindableProperty.Create(nameof(TabStripPlacement), typeof(TabStripPlacement), typeof(TabView), TabStripPlacement.Top, propertyChanged: OnPlacementChanged);

        public static readonly BindableProperty TabStripHeightProperty =
            BindableProperty.Create(nameof(TabStripHeight), typeof(double), typeof(TabView), -1d, propertyChanged: OnPlacementChanged);

        /// <summary>
        /// Nothing in this stub reads IsSwipeEnabled, so true and false behave alike, whereas the
        /// toolkit's TabView lets the user swipe between tabs while it is true.
        /// </summary>
        public static readonly BindableProperty IsSwipeEnabledProperty =
            BindableProperty.Create(nameof(IsSwipeEnabled), typeof(bool), typeof(TabView), true);

        private readonly StackLayout _tabStrip = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
        private readonly ContentView _selectedContent = new ContentView();

        public TabView()
        {
            Spacing = 0;
            UpdatePlacement();
        }

        public IEnumerable ItemSource
        {
            get => (IEnumerable)GetValue(ItemSourceProperty);
            set => SetValue(ItemSourceProperty, value);
        }

        public DataTemplate ItemHeaderTemplate
        {
            get => (DataTemplate)GetValue(ItemHeaderTemplateProperty);
            set => SetValue(ItemHeaderTemplateProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public string SelectedBadgeText
        {
            get => (string)GetValue(SelectedBadgeTextProperty);
            set => SetValue(SelectedBadgeTextProperty, value);
        }

        public TabStripPlacement TabStripPlacement
        {
            get => (TabStripPlacement)GetValue(TabStripPlacementProperty);
            set => SetValue(TabStripPlacementProperty, value);
        }

        public double TabStripHeight
        {
            get => (double)GetValue(TabStripHeightProperty);
            set => SetValue(TabStripHeightProperty, value);
        }

        public bool IsSwipeEnabled
        {
            get => (bool)GetValue(IsSwipeEnabledProperty);
            set => SetValue(IsSwipeEnabledProperty, value);
        }

        private static void OnItemSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var tabView = (TabView)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= tabView.OnItemsChanged;
            }

            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += tabView.OnItemsChanged;
            }

            tabView.UpdateTabs();
        }

        private static void OnTabsChanged(BindableObject bindable, object oldValue, object newValue) => ((TabView)bindable).UpdateTabs();

        private static void OnPlacementChanged(BindableObject bindable, object oldValue, object newValue) => ((TabView)bindable).UpdatePlacement();

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateTabs();

        private void UpdatePlacement()
        {
            _tabStrip.HeightRequest = TabStripHeight;
            Children.Clear();
            if (TabStripPlacement == TabStripPlacement.Bottom)
            {
                Children.Add(_selectedContent);
                Children.Add(_tabStrip);
            }
            else
            {
                Children.Add(_tabStrip);
                Children.Add(_selectedContent);
            }
        }

        private void UpdateTabs()
        {
            var items = ItemSource?.Cast<object>().ToList() ?? new List<object>();
            _tabStrip.Children.Clear();
            for (var index = 0; index < items.Count; index++)
            {
                _tabStrip.Children.Add(CreateTab(items[index], index));
            }

            _selectedContent.Content = SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] as View : null;
        }

        private View CreateTab(object item, int index)
        {
            var template = ItemHeaderTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemHeaderTemplate;
            var header = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };

            var tab = new StackLayout { Orientation = StackOrientation.Horizontal, BindingContext = item, Children = { header } };
            if (index == SelectedIndex && !string.IsNullOrEmpty(SelectedBadgeText))
            {
                tab.Children.Add(new Label { Text = SelectedBadgeText });
            }

            tab.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedIndex = index) });
            return tab;
        }
    }
}
