/*
 * Code-behind for a row of leave tab buttons that recolours them to show which tab is selected.
 * NavigationButtonClicked stores the clicked button's CommandParameter text in _selectedButton,
 * then gives every child button either the selected or the unselected colours.
 * OtherTabPropertyChanged reads the same field to colour the Other button whenever one of its
 * properties changes. Colours are looked up by key in the application resources.
 */
using System;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Leave
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeaveTabsNavigation : StackLayout
    {
        /// <summary>
        /// OneWayToSource makes the value flow from this control to the bound source, not the other
        /// way.
        /// </summary>
        public static readonly BindableProperty SelectedTabCommandProperty
            = BindableProperty.Create(nameof(SelectedTabCommand), typeof(IAsyncCommand), typeof(LeaveTabsNavigation), null,
                BindingMode.OneWayToSource);

        /// <summary>
        /// These must equal the ToString() of the LeaveTab command parameters, because tabs are
        /// matched by string.
        /// </summary>
        private const string Annual = "Annual";
        private const string Study = "Study";
        private const string Other = "Other";
        private const string Parenting = "Parenting";
        private const string Sickness = "Sickness";

        /// <summary>
        /// Null until the first click, so OtherTabPropertyChanged treats that state as a
        /// non-Annual, non-Study selection.
        /// </summary>
        private string _selectedButton;

        public LeaveTabsNavigation()
        {
            InitializeComponent();
        }

        public IAsyncCommand SelectedTabCommand
        {
            get => (IAsyncCommand) GetValue(SelectedTabCommandProperty);
            set => SetValue(SelectedTabCommandProperty, value);
        }

        private void NavigationButtonClicked(object sender, EventArgs e)
        {
            // A sender that is not a Button leaves this null, so no child matches it.
            _selectedButton = (sender as Button)?.CommandParameter.ToString();

            foreach (var button in Children)
                if (button is Button childButton)
                    if (childButton.CommandParameter.ToString() == _selectedButton)
                    {
                        // Parenting and Sickness also set the Other button to the selected colours
                        // before the clicked button is coloured.
                        if (_selectedButton == Parenting || _selectedButton == Sickness)
                        {
                            OtherButton.BackgroundColor =
                                (Color) Application.Current.Resources["TabPurple"];
                            OtherButton.TextColor =
                                (Color) Application.Current.Resources["WhiteColor"];
                        }

                        childButton.BackgroundColor = (Color) Application.Current.Resources["TabPurple"];
                        childButton.TextColor = (Color) Application.Current.Resources["WhiteColor"];
                    }
                    else if (childButton != null)
                    {
                        // Every child whose parameter text differs from the selection gets the
                        // unselected colours.
                        childButton.BackgroundColor =
                            (Color) Application.Current.Resources["VioletBackground"];
                        childButton.TextColor = (Color) Application.Current.Resources["IconPurple"];
                    }

        }

        private void OtherTabPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Button button)
            {
                // For example, a visible button with "Parenting" selected, or with nothing yet
                // clicked, gets the selected colours; with "Annual" selected it does not.
                if (button.IsVisible && _selectedButton != Annual && _selectedButton != Study)
                {
                    button.BackgroundColor = (Color)Application.Current.Resources["TabPurple"];
                    button.TextColor = (Color)Application.Current.Resources["WhiteColor"];
                }
                else
                {
                    button.BackgroundColor = (Color)Application.Current.Resources["VioletBackground"];
                    button.TextColor = (Color)Application.Current.Resources["IconPurple"];
                }
            }
        }
    }
}
