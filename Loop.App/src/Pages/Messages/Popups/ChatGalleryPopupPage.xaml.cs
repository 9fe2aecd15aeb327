/*
 * Lets the user drag a popup holding a gallery list to resize it, with the list's height following
 * the drag. The constructor wires one pan source per platform: a gesture recognizer on iOS, or the
 * swipe effect's callback elsewhere. Destroy unhooks whichever one was wired. Both pan handlers
 * share the height fields, call SetHeightRequest to resize, and on release snap either near the
 * full page height or back to the first height they recorded.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels.Messages.Popups;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatGalleryPopupPage : BasePopupPage, IDestructible
    {
        #region Fields

        /// <summary>
        /// Grid height recorded on the first pan event and never reset; it is the lower bound while
        /// dragging and the snap-back target on release.
        /// </summary>
        double _initialHeight = 0;

        /// <summary>
        /// Grid height when the current drag began; the drag offset is measured from it.
        /// </summary>
        double _startHeight = 0;

        /// <summary>
        /// Kept as a field so Destroy can unsubscribe the same instance.
        /// </summary>
        PanGestureRecognizer _iOSPanGestureRecognizer;

        #endregion

        #region Constructors

        public ChatGalleryPopupPage()
        {
            InitializeComponent();

            var maxPageHeight = Application.Current.MainPage.Height;
            // The gallery list starts at 30% of the main page height; drags then grow or shrink it
            // by the same amount as the grid.
            ImagesCollectionView.HeightRequest = 0.3 * maxPageHeight;

            var isIOS = Device.RuntimePlatform == Device.iOS;
            if (isIOS)
            {
                _iOSPanGestureRecognizer = new PanGestureRecognizer();
                _iOSPanGestureRecognizer.PanUpdated += OnPanUpdatedIOS;

                MainGrid.GestureRecognizers.Add(_iOSPanGestureRecognizer);
            }
            else
            {
                MainGridSwipeEffect.OnPanUpdated += OnPanUpdatedAndroid;
            }
        }

        #endregion

        #region Handlers
        public void Destroy()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                _iOSPanGestureRecognizer.PanUpdated -= OnPanUpdatedIOS;
                MainGrid.GestureRecognizers.Clear();
            }
            else
            {
                // The delegate is only detached when something is assigned, and any exception
                // while detaching is swallowed.
                if(MainGridSwipeEffect.OnPanUpdated != null)
                {
                    try
                    {
                        MainGridSwipeEffect.OnPanUpdated -= OnPanUpdatedAndroid;
                        MainGridSwipeEffect.OnPanUpdated = null;
                    }
                    catch (System.Exception)
                    {

                    }
                }
            }
        }

        void OnPanUpdatedIOS(object sender, PanUpdatedEventArgs e)
        {
            if (_initialHeight == 0)
            {
                _initialHeight = MainGrid.Height;
            }

            if (e.StatusType == GestureStatus.Started)
            {
                _startHeight = MainGrid.Height;
            }

            if (e.StatusType == GestureStatus.Running)
            {
                // Dragging up gives a negative TotalY, so the height grows: start 300, TotalY -100
                // gives 400.
                var newHeight = _startHeight - e.TotalY;
                var maxPageHeight = Application.Current.MainPage.Height;
                if (newHeight >= _initialHeight && newHeight < maxPageHeight - 90)
                {
                    // Passes the change as current minus target, so 300 - 400 = -100, which
                    // SetHeightRequest turns back into a 400 height.
                    SetHeightRequest(MainGrid.Height - newHeight);
                }
            }

            if (e.StatusType == GestureStatus.Completed)
            {
                var maxPageHeight = Application.Current.MainPage.Height;

                // On release, a grid taller than 70% of the page snaps to the page height minus
                // 90; otherwise it returns to the initial height.
                if (MainGrid.Height > 0.7 * maxPageHeight)
                {
                    var targetHeight = MainGrid.Height - (maxPageHeight - 90);
                    SetHeightRequest(targetHeight);
                }
                else
                {
                    var targetHeight = MainGrid.Height - _initialHeight;
                    SetHeightRequest(targetHeight);
                }
            }
        }

        void OnPanUpdatedAndroid(object sender, PanUpdatedEventArgs e)
        {
            if (_initialHeight == 0)
            {
                _initialHeight = MainGrid.Height;
            }

            if (e.StatusType == GestureStatus.Started)
            {
                // A threshold of -1 turns off the list's remaining-items event, so incremental
                // loading does not fire mid-drag.
                ImagesCollectionView.RemainingItemsThreshold = -1;

                _startHeight = MainGrid.Height;
            }

            if (e.StatusType == GestureStatus.Running)
            {
                ImagesCollectionView.RemainingItemsThreshold = -1;

                // This path converts the offset from pixels to units before comparing it with
                // layout heights; the iOS path uses TotalY directly.
                var totalYInDp = PixelsToDp(e.TotalY);
                var newHeight = _startHeight - totalYInDp;
                var maxPageHeight = Application.Current.MainPage.Height;
                if (newHeight >= _initialHeight && newHeight < maxPageHeight - 30)
                {
                    SetHeightRequest(MainGrid.Height - newHeight);
                }
            }

            if (e.StatusType == GestureStatus.Completed)
            {
                var maxPageHeight = Application.Current.MainPage.Height;

                if (MainGrid.Height > 0.7 * maxPageHeight)
                {
                    var targetHeight = MainGrid.Height - (maxPageHeight - 30);
                    SetHeightRequest(targetHeight);
                }
                else
                {
                    var targetHeight = MainGrid.Height - _initialHeight;
                    SetHeightRequest(targetHeight);
                }

                // Incremental loading is turned back on only after the drag completes.
                ImagesCollectionView.RemainingItemsThreshold = 1;
            }
        }

        /// <summary>
        /// Takes the change as current minus target: the page gets the grid height minus that
        /// value, and the list changes by the same amount, so both move in step.
        /// </summary>
        void SetHeightRequest(double heightRequest)
        {
            HeightRequest = MainGrid.Height - heightRequest;
            ImagesCollectionView.HeightRequest = ImagesCollectionView.Height - heightRequest;
        }

        #endregion
        int PixelsToDp(double pixels)
        {
            // Cast truncates toward zero: 250 pixels at density 3 gives 83.
            return (int)(pixels / DeviceDisplay.MainDisplayInfo.Density);
        }

    }
}
