using System.Collections.ObjectModel;
using Loop.Framework.Core.Mvvm;
using Xamarin.Forms;

namespace Loop.Core.Roster.Models.Swaps
{
    /// <summary>
    /// A status basket of the swaps summary: its tab, name, count and colour, the selection on the
    /// swap requests screen, and the received requests last loaded for it.
    /// </summary>
    public class Basket : ObservableObject
    {
        private int _basketCount;
        private bool _isSelected;

        public SwapBasketTabType TabType { get; set; }
        public string Name { get; set; }
        public Color BasketColor { get; set; }
        public ObservableCollection<SwapBasket> ReceivedRequestData { get; set; }

        public int BasketCount
        {
            get => _basketCount;
            set => SetProperty(ref _basketCount, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// Drops the received requests held, so the next load asks the service again.
        /// </summary>
        public void SetRefresh() => ReceivedRequestData = null;
    }
}
