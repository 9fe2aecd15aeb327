/*
 * Builds the roster filter settings page in code: a header row whose Cancel and Apply labels fire
 * view-model commands on tap, then one label, switch and separator per filter inside a wrapping
 * flex layout. Each switch is both kept in a field and registered by name in the page's name
 * scope. No binding context is set here, so every binding waits for one to be assigned or
 * inherited.
 */
using Loop.App.Views.Common;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using AutomationNames = Loop.App.Utilities.AutomationProperties;
using TranslateExtension = Loop.App.Utilities.TranslateExtension;

namespace Loop.App.Pages.Roster {

    public partial class PersonalRosterSettingsPage : BaseContentPage {

        /// <summary>
        /// Each field is assigned in InitializeComponent and registered in the name scope under its
        /// own field name.
        /// </summary>
        private Switch ShowBookedDutiesAndUnAvailabilitiesSwitch;
        private Switch ShowAvailabilitiesExcludingBankSwitch;
        private Switch ShowCancelledDutiesSwitch;
        private Switch ShowDeclinedDutyRequestsSwitch;
        private Switch ShowWeekNumbersSwitch;
        private Switch ShowActivityNameSwitch;

        public PersonalRosterSettingsPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Builds in code the page a XAML file would describe. Styles go into Resources before any
        /// view is made, because the views take the style objects directly. A switch binds
        /// IsToggled two-way to a PersonalRosterFilterSettings property, and some rows bind
        /// IsVisible to a separate flag, so a label, its switch and its separator hide together.
        /// </summary>
        private void InitializeComponent() {
            var headerLabelStyle = new Style(typeof(Label));
            headerLabelStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            headerLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterSemiBold") });
            headerLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            headerLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("IconPurple") });
            Resources.Add("HeaderLabelStyle", headerLabelStyle);

            var settingLabelStyle = new Style(typeof(Label));
            settingLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource("InterRegular") });
            settingLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            settingLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("BlackColor") });
            settingLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation });
            settingLabelStyle.Setters.Add(new Setter { Property = FlexLayout.GrowProperty, Value = 0f });
            settingLabelStyle.Setters.Add(new Setter { Property = FlexLayout.BasisProperty, Value = new FlexBasis(0.85f, true) });
            Resources.Add("SettingLabelStyle", settingLabelStyle);

            var settingSwitchStyle = new Style(typeof(Switch));
            settingSwitchStyle.Setters.Add(new Setter { Property = Switch.OnColorProperty, Value = FindResource("LightGreen") });
            settingSwitchStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start });
            settingSwitchStyle.Setters.Add(new Setter { Property = FlexLayout.GrowProperty, Value = 1f });
            settingSwitchStyle.Setters.Add(new Setter { Property = FlexLayout.BasisProperty, Value = new FlexBasis(0.10f, true) });
            settingSwitchStyle.Setters.Add(new Setter { Property = FlexLayout.AlignSelfProperty, Value = FlexAlignSelf.End });
            var onState = new VisualState { Name = "On" };
            onState.Setters.Add(new Setter { Property = Switch.ThumbColorProperty, Value = FindResource("SwitchGreen") });
            var offState = new VisualState { Name = "Off" };
            offState.Setters.Add(new Setter { Property = Switch.ThumbColorProperty, Value = FindResource("LighterGreyColor") });
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(onState);
            commonStates.States.Add(offState);
            var stateGroups = new VisualStateGroupList();
            stateGroups.Add(commonStates);
            settingSwitchStyle.Setters.Add(new Setter { Property = VisualStateManager.VisualStateGroupsProperty, Value = stateGroups });
            Resources.Add("SettingSwitchStyle", settingSwitchStyle);

            var separatorLineViewStyle = new Style(typeof(ListSeparatorLineView));
            separatorLineViewStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 15d, 0d, 15d) });
            separatorLineViewStyle.Setters.Add(new Setter { Property = FlexLayout.BasisProperty, Value = new FlexBasis(1f, true) });
            Resources.Add("SeparatorLineViewStyle", separatorLineViewStyle);

            var cancelLabel = new Label {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = headerLabelStyle,
                Text = Translate("Cancel")
            };
            var cancelTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CancelCommand"));
            cancelLabel.GestureRecognizers.Add(cancelTap);

            var titleLabel = new Label {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Style = headerLabelStyle,
                Text = Translate("RosterSettings"),
                TextColor = (Color)FindResource("DarkTextColor")
            };

            var applyLabel = new Label {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Style = headerLabelStyle,
                Text = Translate("Apply")
            };
            var applyTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            applyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ApplyFilterSettingsCommand"));
            applyLabel.GestureRecognizers.Add(applyTap);

            var headerLayout = new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0d, 0d, 0d, 20d),
                Orientation = StackOrientation.Horizontal
            };
            FlexLayout.SetBasis(headerLayout, new FlexBasis(1f, true));
            headerLayout.Children.Add(cancelLabel);
            headerLayout.Children.Add(titleLabel);
            headerLayout.Children.Add(applyLabel);

            ShowBookedDutiesAndUnAvailabilitiesSwitch = CreateSettingSwitch(settingSwitchStyle,
                AutomationNames.ShowBookedDutiesAndUnAvailabilitiesSwitch,
                "PersonalRosterFilterSettings.ShowBookedDutiesAndUnAvailabilities", null);
            ShowAvailabilitiesExcludingBankSwitch = CreateSettingSwitch(settingSwitchStyle,
                AutomationNames.ShowAvailabilitiesExcludingBankSwitch,
                "PersonalRosterFilterSettings.ShowAvailabilitiesExcludingBank", "ShowAvailabilities");
            ShowCancelledDutiesSwitch = CreateSettingSwitch(settingSwitchStyle,
                AutomationNames.ShowCancelledDutiesSwitch,
                "PersonalRosterFilterSettings.ShowCancelledDuties", "ShowCancelledDuties");
            ShowDeclinedDutyRequestsSwitch = CreateSettingSwitch(settingSwitchStyle,
                AutomationNames.ShowDeclinedDutyRequestsSwitch,
                "PersonalRosterFilterSettings.ShowDeclinedDutyRequests", "ShowDeniedDutyRequests");
            ShowWeekNumbersSwitch = CreateSettingSwitch(settingSwitchStyle,
                AutomationNames.ShowWeekNumbersSwitch,
                "PersonalRosterFilterSettings.ShowWeekNumbers", null);
            ShowActivityNameSwitch = CreateSettingSwitch(settingSwitchStyle,
                AutomationNames.ShowActivityNameSwitch,
                "PersonalRosterFilterSettings.ShowActivityName", null);

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            RegisterNamedSwitch(nameScope, "ShowBookedDutiesAndUnAvailabilitiesSwitch", ShowBookedDutiesAndUnAvailabilitiesSwitch);
            RegisterNamedSwitch(nameScope, "ShowAvailabilitiesExcludingBankSwitch", ShowAvailabilitiesExcludingBankSwitch);
            RegisterNamedSwitch(nameScope, "ShowCancelledDutiesSwitch", ShowCancelledDutiesSwitch);
            RegisterNamedSwitch(nameScope, "ShowDeclinedDutyRequestsSwitch", ShowDeclinedDutyRequestsSwitch);
            RegisterNamedSwitch(nameScope, "ShowWeekNumbersSwitch", ShowWeekNumbersSwitch);
            RegisterNamedSwitch(nameScope, "ShowActivityNameSwitch", ShowActivityNameSwitch);

            var settingsLayout = new FlexLayout {
                AlignItems = FlexAlignItems.Start,
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.Start,
                Margin = new Thickness(15d),
                VerticalOptions = LayoutOptions.StartAndExpand,
                Wrap = FlexWrap.Wrap
            };
            settingsLayout.Children.Add(headerLayout);

            settingsLayout.Children.Add(CreateSettingLabel(settingLabelStyle, "ShowBookedDutiesAndUnAvailabilities", null));
            settingsLayout.Children.Add(ShowBookedDutiesAndUnAvailabilitiesSwitch);
            settingsLayout.Children.Add(CreateSeparator(separatorLineViewStyle, null));

            settingsLayout.Children.Add(CreateSettingLabel(settingLabelStyle, "ShowAvailabilitiesExcludingBank", "ShowAvailabilities"));
            settingsLayout.Children.Add(ShowAvailabilitiesExcludingBankSwitch);
            settingsLayout.Children.Add(CreateSeparator(separatorLineViewStyle, "ShowAvailabilities"));

            settingsLayout.Children.Add(CreateSettingLabel(settingLabelStyle, "ShowCancelledDuties", "ShowCancelledDuties"));
            settingsLayout.Children.Add(ShowCancelledDutiesSwitch);
            settingsLayout.Children.Add(CreateSeparator(separatorLineViewStyle, "ShowCancelledDuties"));

            settingsLayout.Children.Add(CreateSettingLabel(settingLabelStyle, "ShowDeniedDutyRequests", "ShowDeniedDutyRequests"));
            settingsLayout.Children.Add(ShowDeclinedDutyRequestsSwitch);
            settingsLayout.Children.Add(CreateSeparator(separatorLineViewStyle, "ShowDeniedDutyRequests"));

            settingsLayout.Children.Add(CreateSettingLabel(settingLabelStyle, "ShowWeekNumbers", null));
            settingsLayout.Children.Add(ShowWeekNumbersSwitch);
            settingsLayout.Children.Add(CreateSeparator(separatorLineViewStyle, null));

            settingsLayout.Children.Add(CreateSettingLabel(settingLabelStyle, "ShowActivityName", null));
            settingsLayout.Children.Add(ShowActivityNameSwitch);
            settingsLayout.Children.Add(CreateSeparator(separatorLineViewStyle, null));

            var scrollView = new ScrollView {
                VerticalOptions = LayoutOptions.StartAndExpand,
                Content = settingsLayout
            };

            var rootGrid = new Grid();
            rootGrid.Children.Add(scrollView);
            rootGrid.Children.Add(new ActivityIndicator());

            Content = rootGrid;
        }

        private static Label CreateSettingLabel(Style style, string textKey, string visibilityPath) {
            var label = new Label();
            if (visibilityPath != null) {
                // With a null path IsVisible keeps its default; otherwise it follows the same flag
                // as the row's switch and separator.
                label.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            }
            label.Style = style;
            label.Text = Translate(textKey);
            return label;
        }

        private static Switch CreateSettingSwitch(Style style, string automationName, string toggledPath, string visibilityPath) {
            var settingSwitch = new Switch();
            // The automation name comes from the AutomationNames constants and is set apart from
            // the StyleId given at registration.
            settingSwitch.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, automationName);
            // TwoWay writes each toggle back into the PersonalRosterFilterSettings property named
            // by the path.
            settingSwitch.SetBinding(Switch.IsToggledProperty, new Binding(toggledPath, BindingMode.TwoWay));
            if (visibilityPath != null) {
                settingSwitch.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            }
            settingSwitch.Style = style;
            return settingSwitch;
        }

        private static ListSeparatorLineView CreateSeparator(Style style, string visibilityPath) {
            var separator = new ListSeparatorLineView();
            if (visibilityPath != null) {
                // Binding the separator to the row's flag keeps a hidden row from leaving a stray
                // line behind.
                separator.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            }
            separator.Style = style;
            return separator;
        }

        /// <summary>
        /// StyleId is set to the registered name only when none is set, so an existing id is kept.
        /// </summary>
        private static void RegisterNamedSwitch(INameScope nameScope, string name, Switch namedSwitch) {
            // A name already registered in this scope makes RegisterName throw, so each of the six
            // names must be distinct.
            nameScope.RegisterName(name, namedSwitch);
            if (namedSwitch.StyleId == null) {
                namedSwitch.StyleId = name;
            }
        }

        /// <summary>
        /// ProvideValue gets a null service provider.
        /// </summary>
        private static string Translate(string key) {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// The page's own Resources come first, then the application's. The application lookup
        /// throws when neither holds the key.
        /// </summary>
        private object FindResource(string key) {
            // During InitializeComponent, Resources holds only the styles added so far, so lookups
            // such as "InterSemiBold" fall through to the application.
            if (Resources.TryGetValue(key, out var value)) {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
