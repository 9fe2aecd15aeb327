/*
 * Builds the expanded details panel for a leave episode in code: a wrapping row layout holding a
 * work time pair, an icon key list, a notes list and a remove-request button. Every child binds
 * against the inherited BindingContext, read as a LeaveEntitlementEpisodeModel, so each section
 * appears or hides with its own Has flag. Styles, colours and fonts come through GetResource,
 * which checks this view's resources before the application's. Captions come through Translate.
 */
using Loop.App.Utilities;
using Loop.Core.Roster.Models.Leave;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Leave
{
    public partial class LeaveEpisodeView : ContentView
    {
        private View CreateEpisodeDetailsView()
        {
            // Wrapping lets short label pairs share a line, while children given a relative basis
            // of 1 (the full width) each take a line of their own.
            var detailsLayout = new FlexLayout
            {
                Margin = new Thickness(15d),
                AlignItems = FlexAlignItems.Start,
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.Start,
                Wrap = FlexWrap.Wrap
            };

            var workTimeLabel = new Label { StyleId = "WorkTimeLabel" };
            // Caption and value both bind to HasWorkTime, so the pair shows or hides together.
            workTimeLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LeaveEntitlementEpisodeModel.HasWorkTime));
            workTimeLabel.Style = GetResource<Style>("ExpandedContentLeftLabelStyle");
            workTimeLabel.Text = Translate("WorkTime");
            detailsLayout.Children.Add(workTimeLabel);

            var workTimeValueLabel = new Label { StyleId = "WorkTimeValueLabel" };
            workTimeValueLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LeaveEntitlementEpisodeModel.HasWorkTime));
            workTimeValueLabel.Style = GetResource<Style>("ExpandedContentRightLabelStyle");
            workTimeValueLabel.SetBinding(Label.TextProperty, nameof(LeaveEntitlementEpisodeModel.WorkTime));
            detailsLayout.Children.Add(workTimeValueLabel);

            var iconKeyLabel = new Label { StyleId = "IconKeyLabel" };
            iconKeyLabel.Style = GetResource<Style>("SubSectionHeaderLabelStyle");
            iconKeyLabel.Text = Translate("IconKey");
            iconKeyLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LeaveEntitlementEpisodeModel.HasIcons));
            detailsLayout.Children.Add(iconKeyLabel);

            var iconKeysContainer = new StackLayout { StyleId = "IconKeysContainer" };
            // A basis of 100% pushes the list onto its own full-width line below its header.
            FlexLayout.SetBasis(iconKeysContainer, new FlexBasis(1f, true));
            iconKeysContainer.SetBinding(VisualElement.IsVisibleProperty, nameof(LeaveEntitlementEpisodeModel.HasIcons));
            iconKeysContainer.SetBinding(BindableLayout.ItemsSourceProperty, nameof(LeaveEntitlementEpisodeModel.Icons));
            // BindableLayout calls this template once per item in Icons and rebuilds the children
            // when the bound collection changes.
            BindableLayout.SetItemTemplate(iconKeysContainer, new DataTemplate(CreateIconKeyView));
            detailsLayout.Children.Add(iconKeysContainer);

            var notesLabel = new Label { StyleId = "NotesLabel" };
            notesLabel.Style = GetResource<Style>("SubSectionHeaderLabelStyle");
            notesLabel.Text = Translate("Notes");
            notesLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LeaveEntitlementEpisodeModel.HasNotes));
            detailsLayout.Children.Add(notesLabel);

            var notesContainer = new StackLayout { StyleId = "NotesContainer" };
            FlexLayout.SetBasis(notesContainer, new FlexBasis(1f, true));
            notesContainer.SetBinding(VisualElement.IsVisibleProperty, nameof(LeaveEntitlementEpisodeModel.HasNotes));
            notesContainer.SetBinding(BindableLayout.ItemsSourceProperty, nameof(LeaveEntitlementEpisodeModel.Notes));
            BindableLayout.SetItemTemplate(notesContainer, new DataTemplate(CreateNoteView));
            detailsLayout.Children.Add(notesContainer);

            var removeRequestButton = new Button
            {
                StyleId = "RemoveRequestButton",
                Margin = new Thickness(9d, 12d, 9d, 0d)
            };
            removeRequestButton.BackgroundColor = GetResource<Color>("CounterRed");
            // The source is this view, so the command is looked up on the view and not on the
            // episode model.
            removeRequestButton.SetBinding(Button.CommandProperty, new Binding("RemoveEpisodeCommand", source: this));
            // The "." path passes the episode itself, the current BindingContext, as the
            // parameter, which tells the command which episode to remove.
            removeRequestButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            removeRequestButton.CornerRadius = 10;
            FlexLayout.SetBasis(removeRequestButton, new FlexBasis(1f, true));
            removeRequestButton.FontFamily = GetResource<string>("InterSemiBold");
            removeRequestButton.FontSize = 16d;
            // The button appears only for requested episodes.
            removeRequestButton.SetBinding(VisualElement.IsVisibleProperty, nameof(LeaveEntitlementEpisodeModel.IsRequested));
            removeRequestButton.SetBinding(Button.TextProperty, nameof(LeaveEntitlementEpisodeModel.RemoveEpisodeText));
            removeRequestButton.TextColor = GetResource<Color>("WhiteColor");
            detailsLayout.Children.Add(removeRequestButton);

            return detailsLayout;
        }

        private static string Translate(string key)
        {
            // The key goes in as Text and no service provider is passed; the result is cast to
            // string.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        private T GetResource<T>(string key)
        {
            // A key defined in this view's own resources takes precedence over the application
            // entry with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            // The dictionary indexer throws KeyNotFoundException when the key is not in the
            // application resources either. A value of the wrong type makes the cast to T throw.
            value = Application.Current.Resources[key];
            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return (T)(value is OnPlatform<string> font ? (string)font : value);
        }
    }
}
