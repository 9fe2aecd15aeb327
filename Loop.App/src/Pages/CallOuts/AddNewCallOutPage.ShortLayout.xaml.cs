/*
 * Builds the call-out form in code, binding its buttons, pickers, labels and editor to view-model
 * members.
 */
using Loop.App.ViewModels.CallOuts;
using Loop.Framework.Commands;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddNewCallOutPage : BaseContentPage
    {
        /// <summary>
        /// Binding paths written as plain strings aren't checked when compiled, so a rename breaks
        /// them without an error.
        /// </summary>
        void InitializeComponent()
        {
            var backButton = new Button { Text = "<", HorizontalOptions = LayoutOptions.Start };
            backButton.SetBinding(Button.CommandProperty, "BaseNavigateBackCommand");

            var previousDayButton = new Button { Text = "<" };
            previousDayButton.SetBinding(Button.CommandProperty, nameof(AddNewCallOutViewModel.PreviousDayCommand));

            var dateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            dateLabel.SetBinding(Label.TextProperty, nameof(AddNewCallOutViewModel.Date));

            var nextDayButton = new Button { Text = ">" };
            nextDayButton.SetBinding(Button.CommandProperty, nameof(AddNewCallOutViewModel.NextDayCommand));

            var dateRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { previousDayButton, dateLabel, nextDayButton }
            };

            var fromPicker = new TimePicker();
            fromPicker.SetBinding(TimePicker.TimeProperty, nameof(AddNewCallOutViewModel.From));

            var toPicker = new TimePicker();
            toPicker.SetBinding(TimePicker.TimeProperty, nameof(AddNewCallOutViewModel.To));

            var durationLabel = new Label();
            durationLabel.SetBinding(Label.TextProperty, nameof(AddNewCallOutViewModel.DurationText));

            var postingLabel = new Label();
            postingLabel.SetBinding(Label.TextProperty, "SelectedPosting.PostTitle");
            var postingTap = new TapGestureRecognizer();
            postingTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(AddNewCallOutViewModel.ShowPostingsCommand));
            var postingFrame = new Frame { Content = postingLabel };
            postingFrame.GestureRecognizers.Add(postingTap);

            var callOutTypeLabel = new Label();
            callOutTypeLabel.SetBinding(Label.TextProperty, "SelectedCallOutType.Name");
            var callOutTypeTap = new TapGestureRecognizer();
            callOutTypeTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(AddNewCallOutViewModel.ShowCallOutTypesCommand));
            var callOutTypeFrame = new Frame { Content = callOutTypeLabel };
            callOutTypeFrame.GestureRecognizers.Add(callOutTypeTap);

            var noteEditor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges };
            noteEditor.SetBinding(Editor.TextProperty, nameof(AddNewCallOutViewModel.Note));

            var cancelButton = new Button { Text = "Cancel" };
            cancelButton.SetBinding(Button.CommandProperty, nameof(AddNewCallOutViewModel.CancelCommand));

            var saveButton = new Button { Text = "Save" };
            saveButton.SetBinding(Button.CommandProperty, nameof(AddNewCallOutViewModel.SaveCallOutCommand));

            var buttonGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            buttonGrid.Children.Add(cancelButton, 0, 0);
            buttonGrid.Children.Add(saveButton, 1, 0);

            var formLayout = new StackLayout
            {
                Padding = new Thickness(16),
                Children =
                {
                    dateRow,
                    fromPicker,
                    toPicker,
                    durationLabel,
                    postingFrame,
                    callOutTypeFrame,
                    noteEditor,
                    buttonGrid
                }
            };

            var refreshView = new RefreshView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = new ScrollView { Content = formLayout }
            };
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(AddNewCallOutViewModel.RefreshCommand));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(AddNewCallOutViewModel.IsRefreshing));

            Content = new StackLayout
            {
                Children = { backButton, refreshView }
            };
        }
    }
}
