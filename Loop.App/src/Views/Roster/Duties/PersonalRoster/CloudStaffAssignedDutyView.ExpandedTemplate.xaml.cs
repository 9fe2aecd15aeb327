/*
 * Builds in code the expanded body of an assigned duty, as the item visual tree for a
 * DataTemplate. The tree is a wrapping row FlexLayout of title and value labels, two bindable
 * lists whose items come from their own templates, a tappable additional-information block and a
 * timesheet button. Data bindings resolve against the duty item that the template is applied to.
 * The two commands instead come from the BindingContext of an enclosing page, and both pass the
 * duty item as their parameter. Resource and Translate feed every style, font, colour and title
 * from the running Application, so Application.Current must be set before the tree is built.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.Pages;
using Loop.App.Utilities;
using Loop.App.Views.Common;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    public partial class CloudStaffAssignedDutyView : ContentView
    {
        private sealed partial class ExpandedDutyTemplate
        {
            /// <summary>
            /// Returns object so the method group matches DataTemplate's Func&lt;object&gt;; every
            /// call builds a new, unshared tree of controls.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // A zero-spacing outer stack adds no gap of its own, so the 15-unit margin on the
                // flex layout below is the only inset around the content.
                var container = new StackLayout { Spacing = 0d };

                // Row direction with wrapping lets a short title and its value sit on one line
                // when both fit. Children given a relative basis of 1 (100% of the row) always
                // take a line to themselves.
                var content = new FlexLayout
                {
                    AlignItems = FlexAlignItems.Start,
                    Direction = FlexDirection.Row,
                    JustifyContent = FlexJustify.Start,
                    Margin = new Thickness(15d),
                    Wrap = FlexWrap.Wrap
                };

                var workTimeLabel = new Label { StyleId = "WorkTimeLabel" };
                // The title and its value bind IsVisible to the same flag, so the pair appears or
                // disappears together.
                workTimeLabel.SetBinding(VisualElement.IsVisibleProperty, "HasWorkTime");
                workTimeLabel.Style = (Style)Resource("ExpandedContentLeftLabelStyle");
                workTimeLabel.Text = Translate("WorkTime");
                content.Children.Add(workTimeLabel);

                var workTimeValueLabel = new Label { StyleId = "WorkTimeValueLabel" };
                workTimeValueLabel.SetBinding(VisualElement.IsVisibleProperty, "HasWorkTime");
                workTimeValueLabel.Style = (Style)Resource("ExpandedContentRightLabelStyle");
                workTimeValueLabel.SetBinding(Label.TextProperty, "WorkTime");
                content.Children.Add(workTimeValueLabel);

                var restTimeLabel = new Label { StyleId = "RestTimeLabel" };
                restTimeLabel.SetBinding(VisualElement.IsVisibleProperty, "HasRestTime");
                restTimeLabel.Style = (Style)Resource("ExpandedContentLeftLabelStyle");
                restTimeLabel.Text = Translate("RestTime");
                content.Children.Add(restTimeLabel);

                // The value text is built from spans reading "start-end rest": the converted first
                // rest period start, a literal dash, the converted end, a space, then RestTime.
                // Only the first rest period is shown.
                var restTimeValueLabel = new Label { StyleId = "RestTimeValueLabel" };
                restTimeValueLabel.SetBinding(VisualElement.IsVisibleProperty, "HasRestTime");
                restTimeValueLabel.Style = (Style)Resource("ExpandedContentRightLabelStyle");

                var restTimes = new FormattedString();

                var restStartSpan = new Span { StyleId = "RestTimeValueLabel1" };
                restStartSpan.FontFamily = (string)Resource("InterRegular");
                // The converter from application resources turns the bound time into display text
                // before it reaches the span.
                restStartSpan.SetBinding(Span.TextProperty, new Binding("FirstRestPeriodStartTime", converter: (IValueConverter)Resource("LocalizedTimeConverter")));
                restTimes.Spans.Add(restStartSpan);

                // The literal dash and space spans carry no binding and no font family of their
                // own, unlike the bound spans.
                restTimes.Spans.Add(new Span { Text = "-" });

                var restEndSpan = new Span { StyleId = "RestTimeValueLabel2" };
                restEndSpan.FontFamily = (string)Resource("InterRegular");
                restEndSpan.SetBinding(Span.TextProperty, new Binding("FirstRestPeriodEndTime", converter: (IValueConverter)Resource("LocalizedTimeConverter")));
                restTimes.Spans.Add(restEndSpan);

                restTimes.Spans.Add(new Span { Text = " " });

                var restTimeSpan = new Span { StyleId = "RestTimeValueLabel3" };
                restTimeSpan.FontFamily = (string)Resource("InterRegular");
                restTimeSpan.SetBinding(Span.TextProperty, "RestTime");
                restTimes.Spans.Add(restTimeSpan);

                restTimeValueLabel.FormattedText = restTimes;
                content.Children.Add(restTimeValueLabel);

                // The Auto column sizes to the title text, and the Star column takes the rest of
                // the row for the unit name.
                var workUnitGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // FlexBasis(1f, true) is 100% of the row, so this grid always wraps onto its own
                // line whatever the label lengths.
                FlexLayout.SetBasis(workUnitGrid, new FlexBasis(1f, true));

                var workUnitLabel = new Label();
                Grid.SetColumn(workUnitLabel, 0);
                workUnitLabel.Style = (Style)Resource("ExpandedContentLeftLabelStyle");
                workUnitLabel.Text = Translate("WorkUnit");
                workUnitGrid.Children.Add(workUnitLabel);

                var owningUnitShortNameLabel = new Label { StyleId = "OwningUnitShortNameLabel" };
                Grid.SetColumn(owningUnitShortNameLabel, 1);
                // EndAndExpand pushes the name to the right edge of the star column. The word-wrap
                // style lets a long name break over lines inside that column.
                owningUnitShortNameLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
                owningUnitShortNameLabel.Style = (Style)Resource("ExpandedContentRightLabelStyleWordWrap");
                owningUnitShortNameLabel.SetBinding(Label.TextProperty, "OwningUnitShortName");
                workUnitGrid.Children.Add(owningUnitShortNameLabel);

                content.Children.Add(workUnitGrid);

                // The location pair has no visibility binding and is shown for every duty, even
                // when the bound name is empty.
                var locationTitleLabel = new Label();
                locationTitleLabel.Style = (Style)Resource("ExpandedContentLeftLabelStyle");
                locationTitleLabel.Text = Translate("Location");
                content.Children.Add(locationTitleLabel);

                var locationLabel = new Label { StyleId = "LocationLabel" };
                locationLabel.Style = (Style)Resource("ExpandedContentRightLabelStyle");
                locationLabel.SetBinding(Label.TextProperty, "OwningUnitLocationName");
                content.Children.Add(locationLabel);

                // The PA title and value both follow IsPAValueVisible.
                var paValueTitleLabel = new Label();
                paValueTitleLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPAValueVisible");
                paValueTitleLabel.Style = (Style)Resource("ExpandedContentLeftLabelStyle");
                paValueTitleLabel.Text = Translate("PAValue");
                content.Children.Add(paValueTitleLabel);

                var paValueLabel = new Label();
                paValueLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPAValueVisible");
                paValueLabel.Style = (Style)Resource("ExpandedContentRightLabelStyle");
                paValueLabel.SetBinding(Label.TextProperty, "PAValue");
                content.Children.Add(paValueLabel);

                var iconKeyLabel = new Label { StyleId = "IconKeyLabel" };
                // The icon key header is always visible, even when DutyIcons holds no items.
                iconKeyLabel.IsVisible = true;
                iconKeyLabel.Style = (Style)Resource("SubSectionHeaderLabelStyle");
                iconKeyLabel.Text = Translate("IconKey");
                content.Children.Add(iconKeyLabel);

                var iconKeysContainer = new StackLayout { StyleId = "IconKeysContainer" };
                // BindableLayout creates one child per DutyIcons item and rebuilds the children
                // when the bound collection changes.
                iconKeysContainer.SetBinding(BindableLayout.ItemsSourceProperty, "DutyIcons");
                FlexLayout.SetBasis(iconKeysContainer, new FlexBasis(1f, true));
                // Each DataTemplate takes a method group, so a new IconKeyTemplate, and below a new
                // DutyNoteTemplate, builds a fresh visual tree for every icon or note item.
                BindableLayout.SetItemTemplate(iconKeysContainer, new DataTemplate(new IconKeyTemplate().LoadDataTemplate));
                content.Children.Add(iconKeysContainer);

                var notesLabel = new Label { StyleId = "NotesLabel" };
                notesLabel.SetBinding(VisualElement.IsVisibleProperty, "HasNotes");
                notesLabel.Style = (Style)Resource("SubSectionHeaderLabelStyle");
                notesLabel.Text = Translate("Notes");
                content.Children.Add(notesLabel);

                var notesContainer = new StackLayout { StyleId = "NotesContainer" };
                // The notes header and this container both hide on HasNotes.
                notesContainer.SetBinding(BindableLayout.ItemsSourceProperty, "Notes");
                FlexLayout.SetBasis(notesContainer, new FlexBasis(1f, true));
                notesContainer.SetBinding(VisualElement.IsVisibleProperty, "HasNotes");
                BindableLayout.SetItemTemplate(notesContainer, new DataTemplate(new DutyNoteTemplate().LoadDataTemplate));
                content.Children.Add(notesContainer);

                // A full-width block under the notes, shown only when CanViewAdditionalInformation
                // is true.
                var additionalInformation = new StackLayout
                {
                    Margin = new Thickness(0d, 10d, 0d, 0d),
                    Orientation = StackOrientation.Vertical
                };
                FlexLayout.SetBasis(additionalInformation, new FlexBasis(1f, true));
                additionalInformation.SetBinding(VisualElement.IsVisibleProperty, "CanViewAdditionalInformation");

                // The tap recognizer sits on the whole block, so a tap on the header, the row or
                // the separator runs the command.
                var gettingThereTap = new TapGestureRecognizer();
                // The command is looked up on the nearest ContentPage ancestor's BindingContext,
                // not on the duty item. It can only resolve once the view is placed under such a
                // page.
                gettingThereTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.GettingThereCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
                // "." passes the duty item itself as the command parameter.
                gettingThereTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                additionalInformation.GestureRecognizers.Add(gettingThereTap);

                var additionalInformationLabel = new Label();
                additionalInformationLabel.IsVisible = true;
                additionalInformationLabel.Style = (Style)Resource("SubSectionHeaderLabelStyle");
                additionalInformationLabel.Text = Translate("AdditionalInformation");
                additionalInformation.Children.Add(additionalInformationLabel);

                var gettingThereRow = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0d, 5d, 0d, 0d),
                    Orientation = StackOrientation.Horizontal
                };

                // A glyph from the app's icon font, drawn at the same size and colour as the
                // chevron.
                var gettingThereIcon = new Label();
                gettingThereIcon.FontFamily = (string)Resource("AllocateIconsRegular");
                gettingThereIcon.FontSize = 24d;
                gettingThereIcon.Text = "\uEC31";
                gettingThereIcon.TextColor = (Color)Resource("DarkerGreyText");
                gettingThereIcon.VerticalOptions = LayoutOptions.FillAndExpand;
                gettingThereRow.Children.Add(gettingThereIcon);

                var gettingThereLabel = new Label();
                gettingThereLabel.FontSize = 18d;
                gettingThereLabel.Style = (Style)Resource("RegularLabelStyle");
                gettingThereLabel.Text = Translate("GettingThere");
                gettingThereRow.Children.Add(gettingThereLabel);

                var chevronIcon = new Label();
                chevronIcon.FontFamily = (string)Resource("AllocateIconsRegular");
                chevronIcon.FontSize = 24d;
                // EndAndExpand takes the spare width in the horizontal stack, so the chevron sits
                // at the far right of the row.
                chevronIcon.HorizontalOptions = LayoutOptions.EndAndExpand;
                chevronIcon.Text = "\uE5CC";
                chevronIcon.TextColor = (Color)Resource("DarkerGreyText");
                chevronIcon.VerticalOptions = LayoutOptions.FillAndExpand;
                gettingThereRow.Children.Add(chevronIcon);

                additionalInformation.Children.Add(gettingThereRow);

                // The -15 side margins cancel the flex layout's 15-unit margin, so the line runs
                // the full width of the container.
                var separator = new ListSeparatorLineView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(-15d, 0d, -15d, 0d)
                };
                additionalInformation.Children.Add(separator);

                content.Children.Add(additionalInformation);

                // StyleId and the bound automation name give tooling and accessibility a way to
                // find the button.
                var addTimesheetButton = new Button { StyleId = "AddTimesheetButton" };
                addTimesheetButton.SetBinding(Xamarin.Forms.AutomationProperties.NameProperty, "TimesheetBtnAutomationName");
                addTimesheetButton.BackgroundColor = (Color)Resource("GreenButtonColor");
                // Unlike the tap above, this looks up the nearest BaseContentPage ancestor for
                // AddTimesheetCommand, again passing the duty item.
                addTimesheetButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.AddTimesheetCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
                addTimesheetButton.SetBinding(Button.CommandParameterProperty, ".");
                addTimesheetButton.CornerRadius = 10;
                // A full-row basis puts the button on its own line at the bottom of the content.
                FlexLayout.SetBasis(addTimesheetButton, new FlexBasis(1f, true));
                addTimesheetButton.FontFamily = (string)Resource("InterSemiBold");
                addTimesheetButton.FontSize = 16d;
                // Visibility follows CanAddTimesheet, and the text and automation name both come
                // from the item.
                addTimesheetButton.SetBinding(VisualElement.IsVisibleProperty, "CanAddTimesheet");
                addTimesheetButton.Margin = new Thickness(9d, 24d, 9d, 40d);
                addTimesheetButton.SetBinding(Button.TextProperty, "AddTimesheetBtnText");
                addTimesheetButton.TextColor = (Color)Resource("WhiteColor");
                content.Children.Add(addTimesheetButton);

                // The flex content is the outer stack's only child, and that stack is the
                // template's root.
                container.Children.Add(content);
                return container;
            }

            /// <summary>
            /// Looks a key up in the application's resource dictionary for the caller to cast to
            /// Style, string, Color or converter. A value of another type makes that cast throw.
            /// </summary>
            private static object Resource(string key)
            {
                // Only application-level resources are searched, not those of the page or control
                // that will host the template.
                var value = Application.Current.Resources[key];
                // A per-platform value (the fonts) gives this platform's, as it does in XAML.
                return value is OnPlatform<string> font ? (string)font : value;
            }

            /// <summary>
            /// Creates the markup extension that XAML would use and calls ProvideValue with no
            /// service provider, so titles come out the same as in a XAML template. They are fixed
            /// at build time, not bound.
            /// </summary>
            private static string Translate(string key)
            {
                return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
            }
        }
    }
}
