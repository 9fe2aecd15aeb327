/*
 * Builds in code the expanded detail view for a non-effective duty item, bound to that item's
 * data. The view is a wrapping row FlexLayout holding caption/value label pairs, an icon-key list,
 * a notes list and a pair of edit/remove buttons. Each section shows or hides through a boolean
 * binding on the item, and the caption and value in a pair share one path so they hide together.
 * Elements are registered in a name scope attached to the root layout. Nested item templates
 * receive the shared root plus a chain of parent objects built by WithParents.
 */
namespace Loop.App.Views.Roster.Duties.PersonalRoster {
    using global::System;
    using global::Xamarin.Forms;
    using RosterAutomationProperties = global::Loop.Core.Roster.Utilities.AutomationProperties;
    
    
    public partial class NonEffectiveDutyView : Xamarin.Forms.ContentView {
        
        private sealed partial class ExpandedContentTemplate {
            
            /// <summary>
            /// Each call builds a new element tree with its own name scope, so every templated item
            /// gets separate controls and the same names never meet in one scope.
            /// </summary>
            internal object LoadDataTemplate() {
                // With row direction and wrapping, short labels sit side by side and flow onto new
                // lines, while children given a 100% basis below take a whole line.
                var layout = new FlexLayout {
                        Margin = new Thickness(15),
                        AlignItems = FlexAlignItems.Start,
                        Direction = FlexDirection.Row,
                        JustifyContent = FlexJustify.Start,
                        Wrap = FlexWrap.Wrap,
                };
                // The scope is attached to the root layout, so names registered through Register
                // resolve within this one instance.
                var nameScope = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(layout, nameScope);

                // Adds the element to the scope under the name and copies the name into StyleId
                // only when StyleId is unset, so an existing StyleId is kept.
                void Register(Element element, string name) {
                    ((global::Xamarin.Forms.Internals.INameScope)nameScope).RegisterName(name, element);
                    if (element.StyleId == null) {
                        element.StyleId = name;
                    }
                }

                // Runs the translation markup extension directly with no service provider and
                // casts the result to string, so the text is fixed when the tree is built.
                string Translate(string key) {
                    return (string)((global::Xamarin.Forms.Xaml.IMarkupExtension)new global::Loop.App.Utilities.TranslateExtension {
                            Text = key,
                    }).ProvideValue(null);
                }

                // Visibility is bound to a path on the item's binding context, and the style is a
                // dynamic resource, so a later change to that resource restyles the label.
                Label CreateLabel(string styleKey, string visibilityPath) {
                    var label = new Label();
                    label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
                    label.SetDynamicResource(VisualElement.StyleProperty, styleKey);
                    return label;
                }

                // Both IsEnabled and IsVisible bind to the same permission path, so a button that
                // is not allowed is disabled as well as hidden.
                Button CreateButton(int column, string automationName, string backgroundKey, string commandPath, LayoutOptions horizontalOptions, string allowedPath, string textKey) {
                    var button = new Button {
                            CornerRadius = 10,
                            FontSize = 14,
                            HorizontalOptions = horizontalOptions,
                            Text = Translate(textKey),
                            WidthRequest = 150,
                    };
                    Grid.SetRow(button, 0);
                    Grid.SetColumn(button, column);
                    AutomationProperties.SetName(button, automationName);
                    button.SetDynamicResource(VisualElement.BackgroundColorProperty, backgroundKey);
                    // The command comes from the binding context of the nearest ancestor
                    // BaseContentPage rather than from the item, because the path starts at
                    // BindingContext on that page.
                    button.SetBinding(Button.CommandProperty, new Binding(commandPath,
                            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(global::Loop.App.Pages.BaseContentPage))));
                    // The "." path hands the item's own binding context to the command as its
                    // parameter.
                    button.SetBinding(Button.CommandParameterProperty, ".");
                    button.SetDynamicResource(Button.FontFamilyProperty, "InterSemiBold");
                    button.SetBinding(VisualElement.IsEnabledProperty, allowedPath);
                    button.SetBinding(VisualElement.IsVisibleProperty, allowedPath);
                    button.SetDynamicResource(Button.TextColorProperty, "WhiteColor");
                    return button;
                }

                // When the other button's permission binding matches "False", this button spans
                // both grid columns from column 0, is centred and grows from 150 to 250 wide. For
                // example, with edit allowed and delete not, the edit button fills the row alone
                // instead of keeping half of it.
                DataTrigger CreateFullWidthTrigger(string otherAllowedPath) {
                    return new DataTrigger(typeof(Button)) {
                            Binding = new Binding(otherAllowedPath),
                            Value = "False",
                            Setters = {
                                new Setter { Property = Grid.ColumnSpanProperty, Value = 2 },
                                new Setter { Property = Grid.ColumnProperty, Value = 0 },
                                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                                new Setter { Property = VisualElement.WidthRequestProperty, Value = 250d },
                            },
                    };
                }

                // Returns the given values followed by this loader's parentValues. Three values
                // with two existing parents give an array of five, with the new values at indices
                // 0 to 2.
                object[] WithParents(params object[] values) {
                    var result = new object[values.Length + parentValues.Length];
                    values.CopyTo(result, 0);
                    parentValues.CopyTo(result, values.Length);
                    return result;
                }

                // The root is registered too, so it can be looked up by name like its children.
                Register(layout, "FlexLayoutComponent");

                // Caption and value of each pair use left and right label styles and bind to the
                // same flag, so they show and hide together.
                var workTimeLabel = CreateLabel("ExpandedContentLeftLabelStyle", "HasWorkTime");
                workTimeLabel.Text = Translate("WorkTime");
                Register(workTimeLabel, "WorkTimeLabel");
                layout.Children.Add(workTimeLabel);

                var workTimeValueLabel = CreateLabel("ExpandedContentRightLabelStyle", "HasWorkTime");
                workTimeValueLabel.SetBinding(Label.TextProperty, "WorkTime");
                Register(workTimeValueLabel, "WorkTimeValueLabel");
                layout.Children.Add(workTimeValueLabel);

                // The work unit row uses an auto-width caption column and a star value column, so
                // the word-wrapping value label takes the remaining width and long names wrap
                // inside it.
                var grid = new Grid {
                        ColumnDefinitions = {
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = GridLength.Star },
                        },
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                // A basis of 1 with relative set to true means 100% of the line, so the grid
                // always occupies a full row of the flex layout.
                FlexLayout.SetBasis(grid, new FlexBasis(1f, true));

                var workUnitLabel = CreateLabel("ExpandedContentLeftLabelStyle", "UnitNameVisible");
                Grid.SetColumn(workUnitLabel, 0);
                workUnitLabel.Text = Translate("WorkUnit");
                grid.Children.Add(workUnitLabel);

                var owningUnitShortNameLabel = CreateLabel("ExpandedContentRightLabelStyleWordWrap", "UnitNameVisible");
                Grid.SetColumn(owningUnitShortNameLabel, 1);
                owningUnitShortNameLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
                owningUnitShortNameLabel.SetBinding(Label.TextProperty, "OwningUnitShortName");
                Register(owningUnitShortNameLabel, "OwningUnitShortNameLabel");
                grid.Children.Add(owningUnitShortNameLabel);
                layout.Children.Add(grid);

                // The assignment unit pair shares the UnitNameVisible flag with the work unit row,
                // so both unit sections appear or vanish together.
                var assignmentUnitTitleLabel = CreateLabel("ExpandedContentLeftLabelStyle", "UnitNameVisible");
                assignmentUnitTitleLabel.Text = Translate("AssignmentUnit");
                layout.Children.Add(assignmentUnitTitleLabel);

                var assignmentUnitLabel = CreateLabel("ExpandedContentRightLabelStyle", "UnitNameVisible");
                assignmentUnitLabel.SetBinding(Label.TextProperty, "AssignmentUnit");
                Register(assignmentUnitLabel, "AssignmentUnitLabel");
                layout.Children.Add(assignmentUnitLabel);

                var durationLabel = CreateLabel("ExpandedContentLeftLabelStyle", "HasDuration");
                durationLabel.Text = Translate("Duration");
                Register(durationLabel, "DurationLabel");
                layout.Children.Add(durationLabel);

                var durationValueLabel = CreateLabel("ExpandedContentRightLabelStyle", "HasDuration");
                durationValueLabel.SetBinding(Label.TextProperty, "Duration");
                Register(durationValueLabel, "DurationValueLabel");
                layout.Children.Add(durationValueLabel);

                var iconKeyLabel = CreateLabel("SubSectionHeaderLabelStyle", "HasDutyIcons");
                iconKeyLabel.Text = Translate("IconKey");
                Register(iconKeyLabel, "IconKeyLabel");
                layout.Children.Add(iconKeyLabel);

                // The bindable layout creates one child per entry in DutyIcons, using the icon-key
                // template, and takes a full row.
                var iconKeysContainer = new StackLayout();
                iconKeysContainer.SetBinding(BindableLayout.ItemsSourceProperty, "DutyIcons");
                FlexLayout.SetBasis(iconKeysContainer, new FlexBasis(1f, true));
                iconKeysContainer.SetBinding(VisualElement.IsVisibleProperty, "HasDutyIcons");
                // The nested loader gets the same root, and its LoadDataTemplate becomes the
                // factory the DataTemplate calls for each item.
                var iconKeyTemplateLoader = new IconKeyTemplate { root = root };
                var iconKeyTemplate = new DataTemplate(iconKeyTemplateLoader.LoadDataTemplate);
                // parentValues is set before the template is attached to the container, so each
                // nested item sees the template, its container, this layout and the outer parents,
                // in that order.
                iconKeyTemplateLoader.parentValues = WithParents(iconKeyTemplate, iconKeysContainer, layout);
                BindableLayout.SetItemTemplate(iconKeysContainer, iconKeyTemplate);
                Register(iconKeysContainer, "IconKeysContainer");
                layout.Children.Add(iconKeysContainer);

                var notesLabel = CreateLabel("SubSectionHeaderLabelStyle", "HasNotes");
                notesLabel.Text = Translate("Notes");
                Register(notesLabel, "NotesLabel");
                layout.Children.Add(notesLabel);

                var notesContainer = new StackLayout();
                notesContainer.SetBinding(BindableLayout.ItemsSourceProperty, "Notes");
                FlexLayout.SetBasis(notesContainer, new FlexBasis(1f, true));
                notesContainer.SetBinding(VisualElement.IsVisibleProperty, "HasNotes");
                // Notes follow the same pattern as the icon keys: one child per Notes entry, a
                // full-row basis and the same parent chain built by WithParents.
                var noteTemplateLoader = new DutyNoteTemplate { root = root };
                var noteTemplate = new DataTemplate(noteTemplateLoader.LoadDataTemplate);
                noteTemplateLoader.parentValues = WithParents(noteTemplate, notesContainer, layout);
                BindableLayout.SetItemTemplate(notesContainer, noteTemplate);
                Register(notesContainer, "NotesContainer");
                layout.Children.Add(notesContainer);

                // The buttons section has a fixed height of 100 and is shown only when the item's
                // CanEditDeleteTimesheet flag holds. The inner grid binds to the same flag.
                var buttonsLayout = new StackLayout {
                        HeightRequest = 100,
                };
                buttonsLayout.SetBinding(VisualElement.IsVisibleProperty, "CanEditDeleteTimesheet");

                // Two equal star columns split the row in half, so each button starts in its own
                // half at width 150 until a full-width trigger widens it.
                var buttonsGrid = new Grid {
                        Margin = new Thickness(20),
                        Padding = new Thickness(0, 10, 0, 10),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        ColumnDefinitions = {
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = GridLength.Star },
                        },
                        RowDefinitions = {
                            new RowDefinition { Height = GridLength.Auto },
                        },
                };
                buttonsGrid.SetBinding(VisualElement.IsVisibleProperty, "CanEditDeleteTimesheet");

                // Edit sits in column 0 aligned to the start, and widens when the delete
                // permission is False.
                var editButton = CreateButton(0, RosterAutomationProperties.EditBtn, "GreenButtonColor", "BindingContext.EditCommand",
                        LayoutOptions.Start, "CanEditTimesheetNonEffective", "Edit");
                editButton.Triggers.Add(CreateFullWidthTrigger("CanDeleteTimesheetNonEffective"));
                Register(editButton, "EditButton");
                buttonsGrid.Children.Add(editButton);

                // Remove sits in column 1 aligned to the end, and widens when the edit permission
                // is False.
                var deleteButton = CreateButton(1, RosterAutomationProperties.DeleteBtn, "CounterRed", "BindingContext.DeleteCommand",
                        LayoutOptions.End, "CanDeleteTimesheetNonEffective", "Remove");
                deleteButton.Triggers.Add(CreateFullWidthTrigger("CanEditTimesheetNonEffective"));
                Register(deleteButton, "deleteButton");
                buttonsGrid.Children.Add(deleteButton);

                buttonsLayout.Children.Add(buttonsGrid);
                layout.Children.Add(buttonsLayout);
                // The caller receives the root layout, which carries the name scope for every
                // element registered above.
                return layout;
            }
        }
    }
}
