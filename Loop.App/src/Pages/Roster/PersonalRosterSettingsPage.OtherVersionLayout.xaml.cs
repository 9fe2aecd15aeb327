/*
 * Builds a roster filter settings page whose view model comes from the app's shared container and
 * becomes the page's BindingContext, so every binding below resolves against it. The layout code
 * adds two toolbar items bound to the view model's cancel and apply commands, and switches bound
 * to properties under PersonalRosterFilterSettings. Some switches sit under a master switch bound
 * to a separate view model property, and that master decides whether they can be seen and changed.
 */
using Loop.App.Util.Pages.ContentPage;
using Loop.App.ViewModels.Roster;
using Loop.Framework.Containers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster
{
#pragma warning disable XF0002
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonalRosterSettingsPage : BaseContentPage
    {
        public PersonalRosterSettingsPage()
        {
            // InitializeComponent runs first so the XAML-declared elements exist before the
            // binding context is set and their bindings resolve.
            InitializeComponent();

            BindingContext = Global.Instance.Container.GetInstance<PersonalRosterSettingsViewModel>();
        }

        private void BuildLayout()
        {
            // Toolbar items get no BindingContext of their own, so once added to ToolbarItems
            // their command bindings resolve against the page's view model.
            var cancelItem = new ToolbarItem();
            cancelItem.SetBinding(MenuItem.CommandProperty, nameof(PersonalRosterSettingsViewModel.CancelCommand));
            ToolbarItems.Add(cancelItem);

            var applyItem = new ToolbarItem();
            applyItem.SetBinding(MenuItem.CommandProperty, nameof(PersonalRosterSettingsViewModel.ApplyFilterSettingsCommand));
            ToolbarItems.Add(applyItem);

            // Section 1
            ShowBookedDutiesAndUnAvailabilitiesSwitch = new Switch();
            // Binding paths without nameof are nested and are only checked when the binding
            // resolves, so a renamed settings property makes the switch silently stop updating.
            ShowBookedDutiesAndUnAvailabilitiesSwitch.SetBinding(Switch.IsToggledProperty, "PersonalRosterFilterSettings.ShowBookedDutiesAndUnAvailabilities");

            // Section 2
            ShowAvailabilitiesExcludingBankSwitch = new Switch();
            ShowAvailabilitiesExcludingBankSwitch.SetBinding(Switch.IsToggledProperty, "PersonalRosterFilterSettings.ShowAvailabilitiesExcludingBank");
            var availabilitiesSection = CreateDependentSection(nameof(PersonalRosterSettingsViewModel.ShowAvailabilities), ShowAvailabilitiesExcludingBankSwitch);

            // Section 3
            ShowCancelledDutiesSwitch = new Switch();
            ShowCancelledDutiesSwitch.SetBinding(Switch.IsToggledProperty, "PersonalRosterFilterSettings.ShowCancelledDuties");
            var cancelledDutiesSection = CreateDependentSection(nameof(PersonalRosterSettingsViewModel.ShowCancelledDuties), ShowCancelledDutiesSwitch);

            ShowDeclinedDutyRequestsSwitch = new Switch();
            ShowDeclinedDutyRequestsSwitch.SetBinding(Switch.IsToggledProperty, "PersonalRosterFilterSettings.ShowDeclinedDutyRequests");
            var declinedDutyRequestsSection = CreateDependentSection(nameof(PersonalRosterSettingsViewModel.ShowDeniedDutyRequests), ShowDeclinedDutyRequestsSwitch);

            // Section 4
            ShowWeekNumbersSwitch = new Switch();
            ShowWeekNumbersSwitch.SetBinding(Switch.IsToggledProperty, "PersonalRosterFilterSettings.ShowWeekNumbers");
            ShowActivityNameSwitch = new Switch();
            ShowActivityNameSwitch.SetBinding(Switch.IsToggledProperty, "PersonalRosterFilterSettings.ShowActivityName");

            // Replaces whatever Content the page held, so the XAML-built content is discarded if
            // this runs.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        ShowBookedDutiesAndUnAvailabilitiesSwitch,
                        availabilitiesSection,
                        cancelledDutiesSection,
                        declinedDutyRequestsSection,
                        ShowWeekNumbersSwitch,
                        ShowActivityNameSwitch
                    }
                }
            };
        }

        /// <summary>
        /// Pairs a master switch with a dependent filter switch; for example, when
        /// ShowAvailabilities is false, ShowAvailabilitiesExcludingBankSwitch is disabled and its
        /// row hidden, while the filter's own bound value stays as it was.
        /// </summary>
        private static View CreateDependentSection(string masterPath, Switch filterSwitch)
        {
            var masterSwitch = new Switch();
            masterSwitch.SetBinding(Switch.IsToggledProperty, masterPath);

            // masterPath must name a bool property, because the same path drives IsToggled,
            // IsEnabled and IsVisible.
            filterSwitch.SetBinding(IsEnabledProperty, masterPath);

            var filterRow = new StackLayout { Children = { filterSwitch } };
            // Visibility is bound on the wrapping row rather than the switch, so hiding the row
            // hides everything placed in it.
            filterRow.SetBinding(IsVisibleProperty, masterPath);

            return new StackLayout { Children = { masterSwitch, filterRow } };
        }
    }
#pragma warning restore XF0002
}
