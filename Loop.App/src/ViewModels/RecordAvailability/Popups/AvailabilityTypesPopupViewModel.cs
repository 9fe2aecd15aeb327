/*
 * Shows a list of availability types passed in by the caller, scrolls to any option already
 * selected, and returns the tapped option. The popup is marked busy from construction until the
 * options have been loaded. Selection is single-choice: tapping clears every option, toggles the
 * tapped one and confirms immediately with it as the result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Common;
using Loop.Core.Roster.Models.RecordAvailability;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.RecordAvailability.Popups
{
    public class AvailabilityTypesPopupViewModel : BasePopupViewModel, IInitializeAsync, ICollectionViewAware
    {
        private bool _isSingleSelection;
        private string _title;
        private ObservableRangeCollection<AvailabilityTypeOption> _options;

        private IAsyncCommand<AvailabilityTypeOption> _selectOptionCommand;

        public AvailabilityTypesPopupViewModel(
            IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
            // Kept busy until InitializeAsync has filled Options.
            IsBusy = true;
        }

        /// <summary>
        /// Assigned from outside; while it is null, the scroll to the selected option is skipped.
        /// </summary>
        public ICollectionViewContainer CollectionViewContainer { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public ObservableRangeCollection<AvailabilityTypeOption> Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        public IAsyncCommand<AvailabilityTypeOption> SelectOptionCommand =>
                _selectOptionCommand ??= new AsyncCommand<AvailabilityTypeOption>(async (arg) => await this.SelectOptionAsync(arg), (arg) => this.CanNavigate).ObservesProperty(() => CanNavigate);

        public Task InitializeAsync(INavigationParameters parameters)
        {
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            // Always set to true, so the single-selection branch in SelectOptionAsync always runs.
            _isSingleSelection = true;

            var availabilityTypeOptions = parameters.GetValue<List<AvailabilityTypeOption>>(NavigationParameterKeys.AvailabilityTypes);

            // A missing or null list gives an empty collection, so later lookups over Options
            // still work.
            this.Options = new ObservableRangeCollection<AvailabilityTypeOption>(availabilityTypeOptions ?? new List<AvailabilityTypeOption>());

            this.IsBusy = false;
            return Task.CompletedTask;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only the first option with IsSelected true is scrolled to.
            var selectedOption = this.Options?.FirstOrDefault(x => x.IsSelected);

            if (selectedOption is not null)
            {
                // Options is known to be non-null here because an option was found in it, so
                // `index.Value` is set.
                var index = this.Options?.IndexOf(selectedOption);
                // The -1 group index means an ungrouped list; the item is brought into view
                // without animation.
                this.CollectionViewContainer?.View?.ScrollTo(index.Value, -1, Xamarin.Forms.ScrollToPosition.MakeVisible, false);
            }

            // Overwrites any Title that was set earlier from the Title parameter.
            this.Title = LocalizationService.Translate("AvailabilityType");
        }

        private async Task SelectOptionAsync(ISelectableItem selectableItem)
        {
            this.CanNavigate = false;

            if (_isSingleSelection)
            {
                foreach (var item in this.Options)
                {
                    item.IsSelected = false;
                }
            }

            // All options were just cleared, so this toggle always leaves the tapped item
            // selected, even if it was already selected before the tap.
            selectableItem.IsSelected = !selectableItem.IsSelected;

            // The tapped option itself is returned under the AvailabilityType key.
            NavigationParameters navigationParameters = new NavigationParameters
            {
                { NavigationParameterKeys.AvailabilityType, selectableItem }
            };

            this.CanNavigate = true;
            await base.ConfirmAsync(navigationParameters);
        }
    }
}
