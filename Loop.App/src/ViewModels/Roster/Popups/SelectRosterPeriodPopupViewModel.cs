/*
 * Holds the logic shared by the roster month and year pickers. Subclasses supply the two
 * navigation keys, an equality test and how to mark an item. OnNavigatedTo reads and marks the
 * list, then scrolls to the marked item. SelectCommand closes the popup and returns the tapped
 * item under the selection key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// The roster's month and year pickers: the periods given under the list key, the one given
    /// under the selection key marked and scrolled to, and the one picked handed back under the
    /// selection key.
    /// </summary>
    public abstract class SelectRosterPeriodPopupViewModel<TPeriod> : BasePopupViewModel, ICollectionViewAware
        where TPeriod : class
    {
        private readonly string _listKey;
        private readonly string _selectionKey;
        private readonly Func<TPeriod, TPeriod, bool> _isSame;
        private List<TPeriod> _periods = new List<TPeriod>();

        protected SelectRosterPeriodPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService,
            string listKey, string selectionKey, Func<TPeriod, TPeriod, bool> isSame)
            : base(popupNavigationService, localizationService)
        {
            _listKey = listKey;
            _selectionKey = selectionKey;
            _isSame = isSame;
            // Closing the popup is the whole selection, since the caller reads the period from the
            // close parameters.
            SelectCommand = new AsyncCommand<TPeriod>(period => CloseAsync(new NavigationParameters { { _selectionKey, period } }),
                _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        /// <summary>
        /// This is set from the view side through ICollectionViewAware. While it is null, the
        /// scroll is skipped.
        /// </summary>
        public ICollectionViewContainer CollectionViewContainer { get; set; }

        protected IAsyncCommand<TPeriod> SelectCommand { get; }

        protected List<TPeriod> Periods
        {
            get => _periods;
            set => SetProperty(ref _periods, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without the list key the method returns and leaves the previous list and marks in
            // place. The selection key is optional.
            if (!parameters.TryGetValue(_listKey, out IEnumerable<TPeriod> periods))
            {
                return;
            }

            parameters.TryGetValue(_selectionKey, out TPeriod selected);
            var list = periods.ToList();
            // _isSame is called only when a selection was given; with none, or with no match,
            // nothing is marked. The reference comparison below keeps at most one item marked,
            // even if several match.
            var current = list.FirstOrDefault(x => selected != null && _isSame(x, selected));
            foreach (var period in list)
            {
                Mark(period, period == current);
            }

            // The scroll comes after this assignment so that the view already holds the item it
            // scrolls to.
            Periods = list;
            if (current != null)
            {
                CollectionViewContainer?.View?.ScrollTo(current);
            }
        }

        protected abstract void Mark(TPeriod period, bool selected);
    }
}
