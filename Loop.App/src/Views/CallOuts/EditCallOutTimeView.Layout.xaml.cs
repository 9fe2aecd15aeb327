/*
 * Builds the call-out time editor's visual tree in code. It is a frame, shown only in edit mode,
 * holding start and end pickers, reason and rate rows, remove and done buttons, and warning and
 * validation labels. Commands bind with this view as source, while data such as StartTime and
 * IsValid resolve against the BindingContext. FindStaticResource checks this view's resources
 * first, so Resources must be set before any lookup.
 */
using Loop.App.Controls;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.Views.Common;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.CallOuts
{
    public partial class EditCallOutTimeView : ContentView
    {
        private EditCallOutTimeView EditCallOutTimeViewControl;
        private BorderlessTimePicker PickerStart;
        private BorderlessTimePicker PickerEnd;


        private void InitializeComponent()
        {
            EditCallOutTimeViewControl = this;

            Resources = new ResourceDictionary
            {
                MergedDictionaries =
                {
                    new ElementStyles(),
                    new RosteringStyles(),
                },
            };
            Resources.Add(
                "PickerStyle",
                new Style(typeof(TimePicker))
                {
                    Setters =
                    {
                        new Setter { Property = HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                        new Setter { Property = MarginProperty, Value = new Thickness(0, 5, 0, 0) },
                        new Setter
                        {
                            Property = TimePicker.FontSizeProperty, Value = 16d,
                        },
                        new Setter
                        {
                            Property = TimePicker.TextColorProperty,
                            Value = FindStaticResource("DarkTextColor")
                        }
                    }
                });

            var frame = new Frame
            {
                BackgroundColor = (Color)FindStaticResource("WhiteColor"),
                CornerRadius = 10f,
                HasShadow = false,
            };
            frame.SetBinding(IsVisibleProperty, new Binding("IsEditMode"));

            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
            };

            // Start time
            var startLayout = new StackLayout { Orientation = StackOrientation.Vertical, Spacing = 0 };
            Grid.SetRow(startLayout, 0);
            Grid.SetColumn(startLayout, 0);
            startLayout.Children.Add(new Label
            {
                Style = (Style)FindStaticResource("FormTitleLabelStyle"),
                Text = Translate("From"),
            });
            var pickerStart = new BorderlessTimePicker
            {
                Style = (Style)FindStaticResource("PickerStyle"),
            };
            pickerStart.SetBinding(TimePicker.TimeProperty, new Binding("StartTime"));
            pickerStart.SetBinding(BorderlessTimePicker.TimeChangedCommandProperty, new Binding("StartTimeChangedCommand", source: this));
            PickerStart = pickerStart;
            startLayout.Children.Add(pickerStart);
            grid.Children.Add(startLayout);

            // End time
            var endLayout = new StackLayout { Orientation = StackOrientation.Vertical, Spacing = 0 };
            Grid.SetRow(endLayout, 0);
            Grid.SetColumn(endLayout, 1);
            endLayout.Children.Add(new Label
            {
                Style = (Style)FindStaticResource("FormTitleLabelStyle"),
                Text = Translate("To"),
            });
            var pickerEnd = new BorderlessTimePicker
            {
                Style = (Style)FindStaticResource("PickerStyle"),
            };
            pickerEnd.SetBinding(TimePicker.TimeProperty, new Binding("EndTime"));
            pickerEnd.SetBinding(BorderlessTimePicker.TimeChangedCommandProperty, new Binding("EndTimeChangedCommand", source: this));
            PickerEnd = pickerEnd;
            endLayout.Children.Add(pickerEnd);
            grid.Children.Add(endLayout);

            // Reason
            var reasonSection = new TitleSectionView
            {
                Title = Translate("Reason"),
                Margin = new Thickness(0, 10),
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Start,
            };
            reasonSection.SetBinding(IsVisibleProperty, new Binding("UseDefaultRateAndReason", converter: (IValueConverter)FindStaticResource("InverseBoolConverter"), source: this));
            Grid.SetRow(reasonSection, 1);
            Grid.SetColumn(reasonSection, 0);
            Grid.SetColumnSpan(reasonSection, 2);
            reasonSection.SetBinding(TitleSectionView.TextProperty, new Binding("ReasonTitle"));
            ApplyTouchEffect(reasonSection, "ShowReasonsCommand");
            grid.Children.Add(reasonSection);

            // Rate
            var rateSection = new TitleSectionView
            {
                Title = Translate("Rate"),
                Margin = new Thickness(0, 10),
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Start,
            };
            rateSection.SetBinding(IsVisibleProperty, new Binding("UseDefaultRateAndReason", converter: (IValueConverter)FindStaticResource("InverseBoolConverter"), source: this));
            Grid.SetRow(rateSection, 2);
            Grid.SetColumn(rateSection, 0);
            Grid.SetColumnSpan(rateSection, 2);
            rateSection.SetBinding(TitleSectionView.TextProperty, new Binding("RateTitle"));
            ApplyTouchEffect(rateSection, "ShowRatesCommand");
            grid.Children.Add(rateSection);

            // Remove
            var removeButton = new Button
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(-6, 0, 0, 0),
                Padding = new Thickness(0),
                BackgroundColor = (Color)FindStaticResource("WhiteColor"),
                Text = Translate("Remove"),
                TextColor = (Color)FindStaticResource("AddCallOutColor"),
                ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 5),
                ImageSource = (ImageSource)FindStaticResource("Bin"),
            };
            Grid.SetRow(removeButton, 3);
            Grid.SetColumn(removeButton, 0);
            removeButton.SetBinding(Button.CommandProperty, new Binding("RemoveCallOutTimeCommand", source: this));
            removeButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            grid.Children.Add(removeButton);

            // Done
            var doneButton = new Button
            {
                CornerRadius = 10,
                Text = Translate("Done"),
                Triggers =
                {
                    new DataTrigger(typeof(Button))
                    {
                        Binding = new Binding("IsValid"),
                        Value = "True",
                        Setters =
                        {
                            new Setter { Property = IsEnabledProperty, Value = true },
                            new Setter { Property = BackgroundColorProperty, Value = FindStaticResource("TimelineDetailsBlue") },
                            new Setter { Property = Button.TextColorProperty, Value = FindStaticResource("WhiteColor") },
                        },
                    },
                    new DataTrigger(typeof(Button))
                    {
                        Binding = new Binding("IsValid"),
                        Value = "False",
                        Setters =
                        {
                            new Setter { Property = IsEnabledProperty, Value = false },
                            new Setter { Property = BackgroundColorProperty, Value = FindStaticResource("GreyColor") },
                            new Setter { Property = Button.TextColorProperty, Value = FindStaticResource("DarkTextColor") },
                        },
                    },
                },
            };
            Grid.SetRow(doneButton, 3);
            Grid.SetColumn(doneButton, 1);
            doneButton.SetBinding(Button.CommandProperty, new Binding("SaveCallOutTimeCommand", source: this));
            doneButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            grid.Children.Add(doneButton);

            // Warnings
            var warningsLabel = new Label
            {
                Margin = new Thickness(0, 5, 0, 0),
                Style = (Style)FindStaticResource("ValidationMessageLabelStyle"),
                TextColor = (Color)FindStaticResource("LinksYellow"),
                LineBreakMode = LineBreakMode.WordWrap,
            };
            Grid.SetRow(warningsLabel, 4);
            Grid.SetColumnSpan(warningsLabel, 2);
            warningsLabel.SetBinding(IsVisibleProperty, new Binding("Warnings", converter: (IValueConverter)FindStaticResource("StringToBooleanConverter")));
            warningsLabel.SetBinding(Label.TextProperty, new Binding("Warnings"));
            grid.Children.Add(warningsLabel);

            // Validation message
            var validationLabel = new Label
            {
                Style = (Style)FindStaticResource("ValidationMessageLabelStyle"),
                LineBreakMode = LineBreakMode.WordWrap,
            };
            Grid.SetRow(validationLabel, 5);
            Grid.SetColumnSpan(validationLabel, 2);
            validationLabel.SetBinding(IsVisibleProperty, new Binding("ValidationMessage", converter: (IValueConverter)FindStaticResource("StringToBooleanConverter")));
            validationLabel.SetBinding(Label.TextProperty, new Binding("ValidationMessage"));
            grid.Children.Add(validationLabel);

            frame.Content = grid;
            Content = frame;
        }

        private void ApplyTouchEffect(BindableObject target, string commandPath)
        {
            // The command resolves on this view, while the parameter is the BindingContext, so the
            // handler receives the edited item.
            target.SetBinding(TouchEffect.CommandProperty, new Binding(commandPath, source: this));
            target.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
            target.SetValue(TouchEffect.NativeAnimationProperty, false);
            target.SetValue(TouchEffect.AnimationDurationProperty, AnimationConfiguration.AnimationDuration);
            target.SetValue(TouchEffect.NormalOpacityProperty, AnimationConfiguration.AnimationNormalOpacity);
            target.SetValue(TouchEffect.PressedOpacityProperty, AnimationConfiguration.AnimationPressedOpacity);
            target.SetValue(TouchEffect.DisallowTouchThresholdProperty, AnimationConfiguration.DisallowTouchThreshold);
        }

        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // Falls back to application-wide resources when the key is not local.
            var applicationResources = Application.Current?.Resources;
            if (applicationResources != null && applicationResources.TryGetValue(key, out value))
            {
                return value;
            }

            // A miss returns null, and the Color casts above would then throw on unboxing.
            return null;
        }

        private static string Translate(string text)
        {
            // Invokes the markup extension outside XAML and casts its result to string.
            return (string)((IMarkupExtension)new TranslateExtension { Text = text }).ProvideValue(null);
        }
    }
}
