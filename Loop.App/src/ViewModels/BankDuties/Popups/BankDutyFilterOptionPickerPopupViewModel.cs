/*
 * Lets the user pick the options of one bank duty filter setting and hands the same setting object
 * back on Apply. Initialize takes the setting and the title from the parameters and wraps the
 * setting's own option objects in Options. SelectOption then flips IsSelected on those shared
 * objects, so the returned setting already carries the choices.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// The options of one bank duty filter setting. Shift types, units, sites and grades allow any
    /// number of choices; the yes-or-no settings allow one, and tapping the chosen one clears it.
    /// Apply hands the setting back to the filter page.
    /// </summary>
    public class BankDutyFilterOptionPickerPopupViewModel : BasePopupViewModel, IInitialize, ICollectionViewAware
    {
        /// <summary>
        /// These setting types may have at most one option selected at a time; any other type
        /// allows any number of selected options.
        /// </summary>
        private static readonly BankDutyFilterSettingType[] SingleChoiceSettings =
        {
            BankDutyFilterSettingType.DutiesWithInterestExpressed,
            BankDutyFilterSettingType.PreferredPerson,
            BankDutyFilterSettingType.BlockDuties
        };

        private BankDutyFilterSetting _filterSetting;
        private string _title;
        private ObservableRangeCollection<BankDutyFilterOption> _options;
        private IAsyncCommand<BankDutyFilterOption> _selectOptionCommand;

        public BankDutyFilterOptionPickerPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// Set from outside; this class never reads it.
        /// </summary>
        public ICollectionViewContainer CollectionViewContainer { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public ObservableRangeCollection<BankDutyFilterOption> Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        public IAsyncCommand<BankDutyFilterOption> SelectOptionCommand => _selectOptionCommand ??= new AsyncCommand<BankDutyFilterOption>(option =>
        {
            SelectOption(option);
            return Task.CompletedTask;
        });

        public void Initialize(INavigationParameters parameters)
        {
            _filterSetting = parameters.GetValue<BankDutyFilterSetting>(NavigationParameterKeys.BankDutyFilterSetting);
            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            // The collection holds the setting's own option objects, not copies of them, which is
            // why toggling them here changes the setting returned by ConfirmAsync. A null setting
            // gives an empty list.
            Options = new ObservableRangeCollection<BankDutyFilterOption>(_filterSetting?.Options ?? new List<BankDutyFilterOption>());
        }

        public void SelectOption(BankDutyFilterOption option)
        {
            if (option == null)
            {
                return;
            }

            // For a single-choice type, every other option is cleared first and then the tapped
            // one is toggled. With A selected, tapping B gives only B; tapping B again leaves
            // nothing selected.
            if (SingleChoiceSettings.Contains(_filterSetting.Type))
            {
                foreach (var other in Options.Where(x => x != option))
                {
                    other.IsSelected = false;
                }
            }

            // For a multi-choice type, only the tapped option is toggled, and the others keep
            // their state.
            option.IsSelected = !option.IsSelected;
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // The incoming parameters are ignored; the caller gets back the setting instance with
            // its toggled flags.
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.BankDutyFilterSetting, _filterSetting } });
        }
    }
}
