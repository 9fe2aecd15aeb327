/*
 * Shows a bottom-aligned label while the device lacks internet access and hides it otherwise. It
 * listens for connectivity changes only while attached to a parent, re-checking on attach.
 */
using Loop.App.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Loop.App.Views.Common
{
    /// <summary>
    /// A strip at the bottom of a page that tells the user there is no internet connection while
    /// the device is offline.
    /// </summary>
    public class OfflineMessageView : ContentView
    {
        public OfflineMessageView()
        {
            var label = new Label { Text = AppResources.NoInternetConnectionAvailableErrorMessage };
            label.SetDynamicResource(StyleProperty, "OfflineMessageLabelStyle");
            Content = label;
            // Taps pass through the strip to the page content beneath it.
            InputTransparent = true;
            VerticalOptions = LayoutOptions.End;
            Update();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (Parent != null)
            {
                Connectivity.ConnectivityChanged += OnConnectivityChanged;
                Update();
            }
            else
            {
                // Unsubscribing on detach stops the static event from keeping a removed view
                // alive.
                Connectivity.ConnectivityChanged -= OnConnectivityChanged;
            }
        }

        /// <summary>
        /// Connectivity events may arrive off the UI thread, so the visibility change is marshalled
        /// there.
        /// </summary>
        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e) => MainThread.BeginInvokeOnMainThread(Update);

        /// <summary>
        /// Any access level short of full internet, such as Local or ConstrainedInternet, shows the
        /// message.
        /// </summary>
        private void Update() => Content.IsVisible = Connectivity.NetworkAccess != NetworkAccess.Internet;
    }
}
