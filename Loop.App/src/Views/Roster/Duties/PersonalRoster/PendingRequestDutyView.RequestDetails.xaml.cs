/*
 * Builds the expanded details panel for a pending duty request in code: a wrapping FlexLayout of
 * caption and value labels, a work-unit grid, icon-key and notes lists, and a remove button.
 * Nearly every element binds to a path on the inherited BindingContext, so the view model decides
 * what each element shows and whether it is visible. CreateLabel applies a style, an optional
 * visibility binding, and either translated caption text or bound text. FindResource checks the
 * view's own Resources before the application's, and Translate runs the translation markup
 * extension directly.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Core.Roster.Models.Duties;
using Loop.App.Pages;
using Loop.App.Styling;
using Loop.App.Utilities;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PendingRequestDutyView : ContentView
    {
        /// <summary>
        /// No binding here sets a source except the remove command, so values appear only once the
        /// returned layout sits under an element whose BindingContext has these paths.
        /// </summary>
        private object LoadPendingRequestDetails()
        {
            // Row direction with wrapping lets a caption and its value share a line when their
            // styles allow. Children given a relative basis of 1 (100%) each take a whole line.
            var layout = new FlexLayout
            {
                Margin = new Thickness(15),
                AlignItems = FlexAlignItems.Start,
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.Start,
                Wrap = FlexWrap.Wrap
            };

            // Each caption and its value share one visibility path, so the pair appears and
            // disappears together.
            layout.Children.Add(CreateLabel("WorkTimeLabel", "HasWorkTime", "ExpandedContentLeftLabelStyle", translationKey: "WorkTime"));
            layout.Children.Add(CreateLabel("WorkTimeValueLabel", "HasWorkTime", "ExpandedContentRightLabelStyle", textPath: "WorkTime"));
            layout.Children.Add(CreateLabel("RestTimeLabel", "HasRestTime", "ExpandedContentLeftLabelStyle", translationKey: "RestTime"));
            layout.Children.Add(CreateLabel("RestTimeValueLabel", "HasRestTime", "ExpandedContentRightLabelStyle", textPath: "RestTime"));

            // The Auto column fits the caption, and the Star column gives the owning unit name all
            // the remaining width.
            var workUnitGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // A relative basis of 1f means 100% of the row, so the grid always starts a new line
            // and fills it.
            FlexLayout.SetBasis(workUnitGrid, new FlexBasis(1f, true));

            // A null visibility path leaves IsVisible at its default of true, so the work unit row
            // always shows.
            var workUnitLabel = CreateLabel(null, null, "ExpandedContentLeftLabelStyle", translationKey: "WorkUnit");
            Grid.SetColumn(workUnitLabel, 0);
            workUnitGrid.Children.Add(workUnitLabel);

            var owningUnitLabel = CreateLabel("OwningUnitShortNameLabel", null, "ExpandedContentRightLabelStyleWordWrap", textPath: "OwningUnitShortName");
            Grid.SetColumn(owningUnitLabel, 1);
            // EndAndExpand pushes the value to the right edge of its star column.
            owningUnitLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            workUnitGrid.Children.Add(owningUnitLabel);

            layout.Children.Add(workUnitGrid);

            layout.Children.Add(CreateLabel(null, "IsPAValueVisible", "ExpandedContentLeftLabelStyle", translationKey: "PAValue"));
            layout.Children.Add(CreateLabel(null, "IsPAValueVisible", "ExpandedContentRightLabelStyle", textPath: "PAValue"));
            layout.Children.Add(CreateLabel("LocationAddressLabel", "CanViewFullLocationDetails", "ExpandedContentLeftLabelStyle", translationKey: "LocationAddress"));
            layout.Children.Add(CreateLabel("LocationAddressValueLabel", "CanViewFullLocationDetails", "ExpandedContentRightLabelStyle", textPath: "RosterLocationDetails.LocationName"));
            layout.Children.Add(CreateLabel("FullAddressLabel", "CanViewFullAddress", "SubSectionHeaderLabelStyle", translationKey: "FullAddress"));
            layout.Children.Add(CreateLabel("AddressLabel", "CanViewAddressLines", "ExpandedContentLeftLabelStyle", translationKey: "Address"));
            layout.Children.Add(CreateLabel("AddressValueLabel", "CanViewAddressLines", "ExpandedContentRightLabelStyleWordWrap", textPath: "RosterLocationDetails.AddressLine1"));
            // These rows take their visibility from the nested RosterLocationDetails object, while
            // the address rows above use flags on the top-level context.
            layout.Children.Add(CreateLabel("TownCityLabel", "RosterLocationDetails.CanViewTownCity", "ExpandedContentLeftLabelStyle", translationKey: "TownCity"));
            layout.Children.Add(CreateLabel("TownCityValueLabel", "RosterLocationDetails.CanViewTownCity", "ExpandedContentRightLabelStyle", textPath: "RosterLocationDetails.TownCity"));
            layout.Children.Add(CreateLabel("PostCodeLabel", "RosterLocationDetails.CanViewPostCode", "ExpandedContentLeftLabelStyle", translationKey: "PostCode"));
            layout.Children.Add(CreateLabel("PostCodeValueLabel", "RosterLocationDetails.CanViewPostCode", "ExpandedContentRightLabelStyle", textPath: "RosterLocationDetails.PostCode"));
            layout.Children.Add(CreateLabel("IconKeyLabel", "HasDutyIcons", "SubSectionHeaderLabelStyle", translationKey: "IconKey"));

            var iconKeysContainer = new StackLayout { StyleId = "IconKeysContainer" };
            // A full-width basis puts the generated icon list on its own line beneath its header.
            FlexLayout.SetBasis(iconKeysContainer, new FlexBasis(1f, true));
            iconKeysContainer.SetBinding(VisualElement.IsVisibleProperty, "HasDutyIcons");
            // BindableLayout creates one child per DutyIcons item through LoadIconKeyItem, and
            // each child's BindingContext is its item.
            iconKeysContainer.SetBinding(BindableLayout.ItemsSourceProperty, "DutyIcons");
            BindableLayout.SetItemTemplate(iconKeysContainer, new DataTemplate(LoadIconKeyItem));
            layout.Children.Add(iconKeysContainer);

            layout.Children.Add(CreateLabel("NotesLabel", "HasNotes", "SubSectionHeaderLabelStyle", translationKey: "Notes"));

            var notesContainer = new StackLayout { StyleId = "NotesContainer" };
            FlexLayout.SetBasis(notesContainer, new FlexBasis(1f, true));
            notesContainer.SetBinding(VisualElement.IsVisibleProperty, "HasNotes");
            notesContainer.SetBinding(BindableLayout.ItemsSourceProperty, "Notes");
            BindableLayout.SetItemTemplate(notesContainer, new DataTemplate(LoadNoteItem));
            layout.Children.Add(notesContainer);

            var removeRequestButton = new Button
            {
                StyleId = "RemoveRequestButton",
                Margin = new Thickness(9, 24, 9, 0),
                BackgroundColor = (Color)FindResource("CounterRed"),
                CornerRadius = 10,
                FontFamily = (string)FindResource("InterSemiBold"),
                FontSize = 16,
                Text = Translate("Remove"),
                TextColor = (Color)FindResource("WhiteColor")
            };
            // This view's BindingContext is the request itself. FindAncestor therefore walks up to
            // the nearest BaseContentPage and binds to the command on that page's BindingContext.
            removeRequestButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RemoveDutyRequestCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
            // The path "." passes this view's current BindingContext to the command as its
            // parameter.
            removeRequestButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            removeRequestButton.SetBinding(VisualElement.IsVisibleProperty, "CanRequestBeRemoved");
            FlexLayout.SetBasis(removeRequestButton, new FlexBasis(1f, true));
            layout.Children.Add(removeRequestButton);

            return layout;
        }

        /// <summary>
        /// If both translationKey and textPath are given, the binding is applied last and replaces
        /// the translated Text once a source value arrives.
        /// </summary>
        private Label CreateLabel(string styleId, string isVisiblePath, string styleKey, string translationKey = null, string textPath = null)
        {
            var label = new Label
            {
                StyleId = styleId,
                Style = (Style)FindResource(styleKey)
            };

            if (isVisiblePath != null)
                label.SetBinding(VisualElement.IsVisibleProperty, isVisiblePath);

            if (translationKey != null)
                label.Text = Translate(translationKey);

            if (textPath != null)
                label.SetBinding(Label.TextProperty, textPath);

            return label;
        }

        private object FindResource(string key)
        {
            // The local dictionary is checked first, so a key defined on this view wins over the
            // application-wide one.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            // There is no further fallback. A key missing from the application dictionary makes
            // the indexer throw.
            value = Application.Current.Resources[key];
            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return value is OnPlatform<string> font ? (string)font : value;
        }

        private static string Translate(string key)
        {
            // Calling the extension directly gives code-built text the same lookup that XAML uses.
            // No service provider is passed, and the result is cast to string.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
