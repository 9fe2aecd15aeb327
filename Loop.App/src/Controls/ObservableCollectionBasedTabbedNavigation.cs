using System.Collections.ObjectModel;
using System.Collections.Specialized;

using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// Custom tab navigation container.
    /// This container creates a view with buttons based on the given tabs and in the given number of cols
    /// </summary>
    public class ObservableCollectionBasedTabbedNavigation : Grid
    {
        /// <summary>
        /// Index of the tab currently shown as active. Button commands compare against it, so
        /// tapping the active tab sets nothing.
        /// </summary>
        int prevSelectedItem;

        /// <summary>
        /// Buttons in tab order, so a tab's index in TabList is also its index here and its
        /// ButtonId.
        /// </summary>
        ObservableCollection<CustomTabbedNavigationButton> buttonsList;
        
        /// <summary>
        /// Number of columns for the tabbed navigation container
        /// </summary>
        public static readonly BindableProperty NumColsProperty = BindableProperty.Create(nameof(NumCols), typeof(int), typeof(ObservableCollectionBasedTabbedNavigation), 1);

        /// <summary>
        /// Get or sets The number of columns
        /// </summary>
        public int NumCols
        {
            get => (int)GetValue(NumColsProperty);
            set => SetValue(NumColsProperty, value);
        }
        
        /// <summary>
        /// Gets the number of rows needed to handle the list of tabs
        /// </summary>
        public int NumRows => GetNumRows(TabList.Count, NumCols);
       
        /// <summary>
        /// List of titles for each tab. Each view starts with an empty collection of its own.
        /// </summary>
        public static readonly BindableProperty TabListProperty = BindableProperty.Create(nameof(TabList), typeof(ObservableCollection<string>), typeof(ObservableCollectionBasedTabbedNavigation), null, BindingMode.TwoWay, propertyChanged: TabListChanged, defaultValueCreator: bindable => new ObservableCollection<string>());


        /// <summary>
        /// Gets or sets The tabs.
        /// </summary>
        public ObservableCollection<string> TabList
        {
            get => (ObservableCollection<string>)GetValue(TabListProperty);
            set => SetValue(TabListProperty, value);
        }

        /// <summary>
        /// Called when the tab list changed.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        public static void TabListChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as ObservableCollectionBasedTabbedNavigation;
            // Titles added to or removed from the assigned collection rebuild the tabs as well.
            if (oldValue is ObservableCollection<string> oldTabsList)
            {
                oldTabsList.CollectionChanged -= view.OnTabListCollectionChanged;
            }

            if (newValue is ObservableCollection<string> newTabsList)
            {
                newTabsList.CollectionChanged += view.OnTabListCollectionChanged;
            }

            // A null or empty collection leaves the current columns, rows and buttons unchanged.
            if (newValue is not ObservableCollection<string> tabsList || tabsList.Count < 1)
            {
                return;
            }

            // Columns are built before the tabs because CreateTabs places each button with the
            // same NumCols used here.
            view.CreateCols();
            view.CreateRows(tabsList.Count);
            view.CreateTabs(tabsList);
        }

        /// <summary>
        /// Rebuilds the tabs as assigning the collection does. Passing it as both the old and the
        /// new value keeps its single subscription.
        /// </summary>
        void OnTabListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            TabListChanged(this, sender, sender);
        }

        /// <summary>
        /// Property that holds the selected item from the tab
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(int), typeof(ObservableCollectionBasedTabbedNavigation), 0, BindingMode.TwoWay, propertyChanged: OnSelectedItemPropertyChanged);

        /// <summary>
        /// The selected item from the tab
        /// </summary>
        public int SelectedItem
        {
            get => (int)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Runs for taps and for values set through the two-way binding, so either way the old tab
        /// is recoloured inactive and the new one active.
        /// </summary>
        static void OnSelectedItemPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = bindable as ObservableCollectionBasedTabbedNavigation;
            if (view != null)
            {
                view.prevSelectedItem = (int)newvalue;
                // Unchanged values do not reach this callback, so both indexes differ and each
                // names a built button.
                view.AdjustButtonColors((int)newvalue, (int)oldvalue);
            }
        }

        /// <summary>
        /// NumCols is read only when the tab list is rebuilt. Changing it later leaves the existing
        /// layout as it is.
        /// </summary>
        void CreateCols()
        {
            ColumnDefinitions = new ColumnDefinitionCollection();
            for (var i = 0; i < NumCols; i++)
            {
                // Without separated tabs, each column takes an equal star share. With them, the
                // size comes from SeparateTabsSize, which defaults to Auto.
                var gridUnitType = IsSeparetlyTabs ? SeparateTabsSize : GridUnitType.Star;

                ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(1, gridUnitType)
                });
            }
        }

        /// <summary>
        /// Rows have a fixed height of 32 units. Example: 7 tabs in 3 columns gives 3 rows, 96
        /// units tall.
        /// </summary>
        void CreateRows(int totalItems)
        {
            var numRows = GetNumRows(totalItems, NumCols);
            RowDefinitions = new RowDefinitionCollection();
            for (var i = 0; i < numRows; i++)
            {
                RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(32, GridUnitType.Absolute)
                });
            }

        }

        void CreateTabs(ObservableCollection<string> tabs)
        {
            Children.Clear();
            // A rebuild always shows the first tab as active and resets SelectedItem to it.
            prevSelectedItem = 0;
            SelectedItem = 0;
            var counter = 0;

            buttonsList = new ObservableCollection<CustomTabbedNavigationButton>();

            foreach (var title in tabs)
            {
                // Colours are read only here and in AdjustButtonColors. Changing a colour property
                // later shows up only at the next rebuild or selection change.
                var textColor = counter > 0 ? InactiveTabTextColor : ActiveTabTextColor;
                var backgroundColor = GetButtonBackgroundColor(counter);

                // TextColor and BackgroundColor are set directly on the button, so they take
                // precedence over the same setters in ButtonStyle.
                var button = new CustomTabbedNavigationButton
                {
                    ButtonId = counter,
                    TextColor = textColor,
                    Text = title,
                    BackgroundColor = backgroundColor,
                    Style = ButtonStyle,
                };

                // The lambda reads prevSelectedItem when the tab is tapped, not when the button is
                // created.
                button.Command = new Command(() => OnSelectedTab(button.ButtonId, prevSelectedItem));
                buttonsList.Add(button);
                // Tabs fill row by row. With 2 columns, tab index 3 goes to column 1, row 1.
                Children.Add(button, counter % NumCols, counter / NumCols);
                counter++;
            }
        }

        /// <summary>
        /// Setting SelectedItem triggers OnSelectedItemPropertyChanged, which does the recolouring.
        /// </summary>
        void OnSelectedTab(int newValue, int oldValue)
        {
            if (newValue == oldValue)
            {
                return;
            }

            prevSelectedItem = newValue;
            SelectedItem = newValue;
        }

        /// <summary>
        /// Adjusts the button colors.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="oldValue">The old value.</param>
        void AdjustButtonColors(int newValue, int oldValue)
        {
            // Both indexes must fall within buttonsList. Buttons only exist once a non-empty
            // TabList has been assigned.
            if (buttonsList == null)
            {
                return;
            }

            buttonsList[newValue].TextColor = ActiveTabTextColor;
            buttonsList[oldValue].TextColor = InactiveTabTextColor;

            buttonsList[newValue].BackgroundColor = ActiveTabBackgroundColor;
            buttonsList[oldValue].BackgroundColor = GetNotSelectedButtonColor();
        }

        /// <summary>
        /// Ceiling division: 7 tabs in 3 columns gives 2 full rows plus 1 for the remainder, so 3.
        /// NumCols must be at least 1.
        /// </summary>
        int GetNumRows(int totalItems, int numCols)
        {
            var numRows = totalItems / numCols;
            if (totalItems % numCols != 0)
            {
                numRows++;
            }

            return numRows;
        }

        /// <summary>
        /// Get the corresponding background color for each tab
        /// </summary>
        Color GetButtonBackgroundColor(int counter)
        {
            // Only tab index 0 starts out active. Every other tab gets the not-selected colour.
            var buttonColor = GetNotSelectedButtonColor();

            if (counter > 0)
            {
                return buttonColor;
            }

            return ActiveTabBackgroundColor;
        }

        /// <summary>
        /// Get the not selected button color
        /// </summary>
        Color GetNotSelectedButtonColor()
        {
            // Without separated tabs, unselected tabs are transparent and show whatever is behind
            // the grid.
            if (!IsSeparetlyTabs)
            {
                return Color.Transparent;
            }

            return InactiveTabBackgroundColor;
        }

        /// <summary>
        /// Bindable property for button style. Style should be one of XamarinApp styles
        /// </summary>
        public static readonly BindableProperty ButtonStyleProperty = BindableProperty.Create(nameof(ButtonStyle), typeof(Style), typeof(ObservableCollectionBasedTabbedNavigation), (Style)Application.Current.Resources["CustomNavigationTabbarButton"], BindingMode.TwoWay);

        /// <summary>
        /// Style for Button tabs, should not be inline style but and existing style
        /// </summary>
        public Style ButtonStyle
        {
            get
            {
                return (Style)GetValue(ButtonStyleProperty);
            }

            set
            {
                SetValue(ButtonStyleProperty, value);
            }
        }

        /// <summary>
        /// Bindable property for IsSeparetlyTabs
        /// </summary>
        public static readonly BindableProperty IsSeparetlyTabsProperty = BindableProperty.Create(nameof(IsSeparetlyTabs), typeof(bool), typeof(ObservableCollectionBasedTabbedNavigation), false, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether the Tabs should be separated.
        /// </summary>
        public bool IsSeparetlyTabs
        {
            get
            {
                return (bool)GetValue(IsSeparetlyTabsProperty);
            }

            set
            {
                SetValue(IsSeparetlyTabsProperty, value);
            }
        }

        /// <summary>
        /// Background color for the active tab
        /// </summary>
        public static readonly BindableProperty ActiveTabBackgroundColorProperty = BindableProperty.Create(nameof(ActiveTabBackgroundColor), typeof(Color), typeof(ObservableCollectionBasedTabbedNavigation), (Color)Application.Current.Resources["TabPurple"], BindingMode.OneWay);

        /// <summary>
        /// Property for ActiveTabBackgroundColor
        /// </summary>
        public Color ActiveTabBackgroundColor
        {
            get
            {
                return (Color)GetValue(ActiveTabBackgroundColorProperty);
            }

            set
            {
                SetValue(ActiveTabBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Background color for the inactive tab
        /// </summary>
        public static readonly BindableProperty InactiveTabBackgroundColorProperty = BindableProperty.Create(nameof(InactiveTabBackgroundColor), typeof(Color), typeof(ObservableCollectionBasedTabbedNavigation), (Color)Application.Current.Resources["VioletBackground"], BindingMode.OneWay);


        /// <summary>
        /// Property for InactiveTabBackgroundColor
        /// </summary>
        public Color InactiveTabBackgroundColor
        {
            get
            {
                return (Color)GetValue(InactiveTabBackgroundColorProperty);
            }

            set
            {
                SetValue(InactiveTabBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Text color for the active tab
        /// </summary>
        public static readonly BindableProperty ActiveTabTextColorProperty = BindableProperty.Create(nameof(ActiveTabTextColor), typeof(Color), typeof(ObservableCollectionBasedTabbedNavigation), (Color)Application.Current.Resources["WhiteColor"], BindingMode.OneWay);

        /// <summary>
        /// Property for ActiveTabTextColor
        /// </summary>
        public Color ActiveTabTextColor
        {
            get
            {
                return (Color)GetValue(ActiveTabTextColorProperty);
            }

            set
            {
                SetValue(ActiveTabTextColorProperty, value);
            }
        }

        /// <summary>
        /// Text color for the non active tab
        /// </summary>
        public static readonly BindableProperty InactiveTabTextColorProperty = BindableProperty.Create(nameof(InactiveTabTextColor), typeof(Color), typeof(ObservableCollectionBasedTabbedNavigation), (Color)Application.Current.Resources["IconPurple"], BindingMode.OneWay);

        /// <summary>
        /// Property for InactiveTabTextColor
        /// </summary>
        public Color InactiveTabTextColor
        {
            get
            {
                return (Color)GetValue(InactiveTabTextColorProperty);
            }

            set
            {
                SetValue(InactiveTabTextColorProperty, value);
            }
        }

        /// <summary>
        /// Bindable property for separate tabs size
        /// </summary>
        public static readonly BindableProperty SeparateTabsSizeProperty =
            BindableProperty.Create(
                nameof(SeparateTabsSize),
                typeof(GridUnitType),
                typeof(ObservableCollectionBasedTabbedNavigation),
                GridUnitType.Auto,
                BindingMode.OneWay);

        /// <summary>
        /// Property for SeparateTabsSize
        /// </summary>
        public GridUnitType SeparateTabsSize
        {
            get
            {
                return (GridUnitType)GetValue(SeparateTabsSizeProperty);
            }

            set
            {
                SetValue(SeparateTabsSizeProperty, value);
            }
        }
    }
}
