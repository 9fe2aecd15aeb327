/*
 * View model for a popup that picks one option for a single swap candidate duty filter, with
 * prefix search over the option names. OnNavigatedTo loads the options, the filter title and the
 * filters already chosen, then marks the matching options as selected. Setting SearchQuery runs
 * FilterOptionsBySearchQuery. On its first run it copies the full list into
 * _originalFilterOptions, and each later result is rebuilt from that copy. SelectedKeyValue holds
 * the selection across those rebuilds. ConfirmCommand returns it through the navigator.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.Popups.FilterCandidateDuties
{
    public class SwapCandidateDutiesFilterOptionPopupViewModel : BasePopupViewModel, ISwapCandidateDutiesFilterOptionPopupViewModel
    {
        #region _fields

        private readonly ILocalizationService _localizationService;
        private readonly ISwapService _swapService;
        private readonly ISwapCandidateSearchFiltering _swapCandidatesSearchFiltering;

        private IAsyncCommand<KeyValue> _selectOptionCommand;
        private ObservableCollection<KeyValue> _filterOptions;
        private List<KeyValue> _originalFilterOptions;

        private KeyValue _selectedKeyValue;
        private string _selectedFilterTitle;
        private string _searchPlaceholder;
        private string _searchQuery;

        private bool _isOptionsListEmpty;
        private bool _isClearButtonEnabled;

        /// <summary>
        /// Starts empty so the popup still works if OnNavigatedTo never supplies selected filters.
        /// </summary>
        private Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> _selectedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>();
        #endregion

        #region c'tor

        public SwapCandidateDutiesFilterOptionPopupViewModel(
            ISwapCandidateDutiesFilterOptionPopupPresenter presenter,
            ISwapCandidateDutiesFilterOptionPopupNavigator navigator,
            ILocalizationService localizationService,
            ISwapService swapService,
            ISwapCandidateSearchFiltering swapCandidatesSearchFiltering,
            ICancellationTokenManager cancellationTokenManager)
            : base(cancellationTokenManager)
        {
            _localizationService = localizationService;
            _swapService = swapService;
            _swapCandidatesSearchFiltering = swapCandidatesSearchFiltering;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
            Presenter.SetLoadingState();

            ClearSelectionCommand = new AsyncCommand(ClearSelection);
            ConfirmCommand = new AsyncCommand(ConfirmSelectionAsync);
        }

        #endregion

        #region IBasePopupViewModel

        public ISwapCandidateDutiesFilterOptionPopupPresenter Presenter { get; }
        public ISwapCandidateDutiesFilterOptionPopupNavigator Navigator { get; }

        #endregion

        #region ISwapCandidateDutiesFilterOptionPopupViewModel

        public ObservableCollection<KeyValue> FilterOptions
        {
            get => _filterOptions;
            set => SetProperty(ref _filterOptions, value);
        }

        public List<KeyValue> OriginalFilterOptions
        {
            get => _originalFilterOptions;
            set => SetProperty(ref _originalFilterOptions, value);
        }

        public string SelectedFilterTitle
        {
            get => _selectedFilterTitle;
            set
            {
                if (_selectedFilterTitle != value)
                {
                    SetProperty(ref _selectedFilterTitle, value);
                    // With title "Unit", the placeholder is the translation of "Search", a space,
                    // then "Unit".
                    SearchPlaceholder = _localizationService.Translate("Search") + " " + SelectedFilterTitle;
                }
            }
        }

        public string SearchPlaceholder
        {
            get => _searchPlaceholder;
            set => SetProperty(ref _searchPlaceholder, value);
        }

        public string SearchQuery
        {
            get => _searchQuery;
            set
            {
                if (_searchQuery != value)
                {
                    SetProperty(ref _searchQuery, value);
                    FilterOptionsBySearchQuery(_searchQuery);
                }
            }
        }

        public KeyValue SelectedKeyValue
        {
            get => _selectedKeyValue;
            set => SetProperty(ref _selectedKeyValue, value);
        }

        public bool IsOptionsListEmpty
        {
            get => _isOptionsListEmpty;
            set => SetProperty(ref _isOptionsListEmpty, value);
        }

        public bool IsClearButtonEnabled
        {
            get => _isClearButtonEnabled;
            set => SetProperty(ref _isClearButtonEnabled, value);
        }

        /// <summary>
        /// Built on first use. It can run only while CanNavigate is true, and its enabled state is
        /// rechecked whenever CanNavigate changes.
        /// </summary>
        public IAsyncCommand<KeyValue> SelectOptionCommand => _selectOptionCommand ?? (_selectOptionCommand = new AsyncCommand<KeyValue>
            (SelectOption, (item) => CanNavigate).ObservesProperty(() => CanNavigate));

        public IAsyncCommand ConfirmCommand { get; }
        public IAsyncCommand ClearSelectionCommand { get; }

        #endregion

        #region BaseViewModel

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // All three parameters must be present with these types. If any is missing, the
            // options, title and selections are left as they were.
            if (parameters.TryGetValue(NavigationParameterKeys.FilterOptions, out List<KeyValue> filterOptions) &&
                parameters.TryGetValue(NavigationParameterKeys.SelectedFilterType, out SwapCandidateDutiesSetting swapCandidateDutiesSetting) &&
                parameters.TryGetValue(NavigationParameterKeys.SelectedFilters, out IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue> selectedFilters))
            {
                FilterOptions = new ObservableCollection<KeyValue>(filterOptions);
                SelectedFilterTitle = swapCandidateDutiesSetting.Title;

                // Copies the dictionary so writes made here do not change the caller's dictionary,
                // though the KeyValue entries are still shared.
                _selectedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>(selectedFilters);

                if (_selectedFilters.Any())
                {
                    // Loops over a snapshot because UpdateFilterSelectedOption writes back into
                    // _selectedFilters while the loop runs.
                    foreach (var setting in _selectedFilters.ToList())
                        UpdateFilterSelectedOption(setting.Key, setting.Value);
                }
            }
        }
        #endregion

        #region Utils

        /// <summary>
        /// Matches by Name, not Id, against the one option list. Every stored filter type is
        /// checked against it, so a later matching entry can overwrite an earlier option's
        /// IsSelected flag. SelectedKeyValue changes only when the match ends up selected.
        /// </summary>
        private void UpdateFilterSelectedOption(SwapCandidateDutiesFilterSettingType filterSettingType, KeyValue selectedOption)
        {
            _selectedFilters[filterSettingType] = selectedOption;

            var option = FilterOptions.FirstOrDefault(o => o.Name == selectedOption.Name);
            if (option != null)
            {
                option.IsSelected = selectedOption.IsSelected;
                if (option.IsSelected)
                    SelectedKeyValue = option;
            }
        }

        /// <summary>
        /// Keeps a single selection: it clears IsSelected on the options now shown, then marks the
        /// option with the same Id and makes it SelectedKeyValue.
        /// </summary>
        private Task SelectOption(KeyValue option)
        {
            foreach (var opt in FilterOptions)
                opt.IsSelected = false;

            var selectedOption = FilterOptions.FirstOrDefault(o => o.Id == option.Id);
            if (selectedOption != null)
            {
                selectedOption.IsSelected = true;
                SelectedKeyValue = selectedOption;
            }

            return Task.CompletedTask;
        }

        private void FilterOptionsBySearchQuery(string searchQuery)
        {
            // The full list is whatever FilterOptions held at the first search, and every later
            // filter starts from this copy.
            if (_originalFilterOptions == null)
            {
                _originalFilterOptions = new List<KeyValue>(FilterOptions);
            }

            // An empty or blank query resets the flags on the full list, then marks the item with
            // SelectedKeyValue's Id, so the selection survives clearing the search.
            if (string.IsNullOrWhiteSpace(searchQuery))
            {
                foreach (var item in _originalFilterOptions)
                {
                    item.IsSelected = false;
                }

                if (SelectedKeyValue != null)
                {
                    var selectedItem = _originalFilterOptions.FirstOrDefault(o => o.Id == SelectedKeyValue.Id);
                    if (selectedItem != null)
                    {
                        selectedItem.IsSelected = true;
                        SelectedKeyValue = selectedItem;
                    }
                }
            }

            // The length check uses the untrimmed text. For example, " a" has length 2 and passes;
            // it is then trimmed to "a", which matches "Alpha" without regard to case. A single
            // "B" fails the check, so the full list is shown and the clear button stays disabled.
            if (!string.IsNullOrWhiteSpace(searchQuery) && searchQuery.Length >= 2)
            {
                var trimmedQuery = searchQuery.Trim();
                var filteredOptions = _originalFilterOptions
                    .Where(option => option.Name != null && option.Name.StartsWith(trimmedQuery, StringComparison.OrdinalIgnoreCase))
                    .ToList();

                FilterOptions = new ObservableCollection<KeyValue>(filteredOptions);
                IsClearButtonEnabled = true;
            }
            else
            {
                FilterOptions = new ObservableCollection<KeyValue>(_originalFilterOptions);
                IsClearButtonEnabled = false;
            }

            // Reflects the list just assigned, so it is true when the prefix matches nothing.
            IsOptionsListEmpty = !FilterOptions.Any();
        }

        private Task ClearSelection()
        {
            // Going through the setter restores the full list and disables the clear button,
            // unless the query was already empty.
            SearchQuery = string.Empty;

            foreach (var option in FilterOptions)
                option.IsSelected = false;

            // Marks the current selection again after the flags are reset, so clearing removes
            // only the search, not the chosen option.
            if (SelectedKeyValue != null)
            {
                var selectedOption = FilterOptions.FirstOrDefault(o => o.Id == SelectedKeyValue.Id);
                if (selectedOption != null)
                {
                    selectedOption.IsSelected = true;
                    SelectedKeyValue = selectedOption;
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// With no selection this does nothing and the popup stays open.
        /// </summary>
        private async Task ConfirmSelectionAsync()
        {
            if (SelectedKeyValue != null)
            {
                await Navigator.NavigateBack(SelectedKeyValue);
            }
        }

        #endregion
    }
}
